/*
 * The music volume setting: the slider starts at the saved value, and a change is kept.
 */
using Assets.Scripts.Model;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Base
{
    /// <summary>
    /// Only the stored setting changes here. This mediator applies the level to no audio source,
    /// unlike VolumeControlMediator.
    /// </summary>
    public class MusicControlMediator : EventMediator
    {
        [Inject]
        public MusicControlView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            view.Slider.value = playerModel.Settings.Music;
            // The listener is added after the slider is set, so the initial value is not written
            // back as a change.
            view.dispatcher.AddListener(SliderControlEvent.ValueChanged, OnValueChanged);
        }

        private void OnValueChanged(IEvent payload)
        {
            // The cast needs the payload to be a boxed float, as SliderControlView dispatches.
            playerModel.Settings.Music = (float)payload.data;
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(SliderControlEvent.ValueChanged, OnValueChanged);
        }
    }
}
