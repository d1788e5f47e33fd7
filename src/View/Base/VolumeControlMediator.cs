/*
 * The sound volume: the slider starts at the saved volume, and a change is heard at once.
 */
using Assets.Scripts.Model;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.View.Base
{
    /// <summary>
    /// AudioListener.volume is global, so this setting scales all game sound rather than one
    /// source.
    /// </summary>
    public class VolumeControlMediator : EventMediator
    {
        [Inject]
        public VolumeControlView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            // Registration sets only the slider. AudioListener.volume changes the first time the
            // slider moves.
            view.Slider.value = playerModel.Settings.Volume;
            view.dispatcher.AddListener(SliderControlEvent.ValueChanged, OnValueChanged);
        }

        private void OnValueChanged(IEvent payload)
        {
            // The cast needs a boxed float, as SliderControlView dispatches. The stored setting
            // and the listener then hold the same value.
            playerModel.Settings.Volume = (float)payload.data;
            AudioListener.volume = playerModel.Settings.Volume;
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(SliderControlEvent.ValueChanged, OnValueChanged);
        }
    }
}
