/*
 * A setting shown on a slider; a change of the slider's value becomes ValueChanged with the value.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace Assets.Scripts.View.Base
{
    public enum SliderControlEvent
    {
        ValueChanged
    }

    public class SliderControlView : EventView
    {
        public Slider Slider;

        public void OnValueChanged(float value)
        {
            Slider.value = value;
            dispatcher.Dispatch(SliderControlEvent.ValueChanged, value);
        }
    }
}
