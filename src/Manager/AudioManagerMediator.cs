/*
 * Plays and stops the AudioManager view's sources in response to PlayAudio and StopAudio events,
 * whose data is an index into sourceList. It also applies the saved volume setting when Inited
 * arrives.
 */
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Manager
{
    public class AudioManagerMediator : EventMediator
    {
        [Inject]
        public AudioManager view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            dispatcher.AddListener(Event.GameEvent.PlayAudio, OnPlayAudio);
            dispatcher.AddListener(Event.GameEvent.StopAudio, OnStopAudio);

            dispatcher.AddListener(Event.GameEvent.Inited,OnInited);

        }

        private void OnInited(strange.extensions.dispatcher.eventdispatcher.api.IEvent payload)
        {
            AudioListener.volume = playerModel.Settings.Volume;
            // The handler removes itself, so the volume from the settings is applied on the first
            // Inited event only.
            dispatcher.RemoveListener(Event.GameEvent.Inited, OnInited);
        }

        private void OnPlayAudio(strange.extensions.dispatcher.eventdispatcher.api.IEvent payload)
        {
            // The data is unboxed to int, so it must be an int or an int-backed enum such as the
            // AudioClipType that PlayerModel sends. An index at or past the array length is
            // ignored.
            int index = (int)payload.data;

            if (index < view.sourceList.Length)
            {
                view.sourceList[index].Play();
            }

        }

        private void OnStopAudio(strange.extensions.dispatcher.eventdispatcher.api.IEvent payload)
        {
            int index = (int)payload.data;

            if (index < view.sourceList.Length)
            {
                view.sourceList[index].Stop();
            }
        }

        /// <summary>
        /// Inited is not removed here because OnInited removes itself once it has run.
        /// </summary>
        public override void OnRemove()
        {
            dispatcher.RemoveListener(Event.GameEvent.PlayAudio, OnPlayAudio);
            dispatcher.RemoveListener(Event.GameEvent.StopAudio, OnStopAudio);
        }
    }
}
