/*
 * Slider view for the music level, read and stored by MusicControlMediator.
 */
namespace Assets.Scripts.View.Base
{
    public class MusicControlView : SliderControlView
    {
    }
}
