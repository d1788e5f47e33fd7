/*
 * Slider control view used for volume settings, adding nothing further.
 */
namespace Assets.Scripts.View.Base
{
    public class VolumeControlView : SliderControlView
    {
    }
}
