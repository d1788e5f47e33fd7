/*
 * Steps through the quality levels: the next one is used at once and kept in the settings.
 */
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.View.Base
{
    public class QualitySelectorMediator : EventMediator
    {
        [Inject]
        public QualitySelectorView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            // Settings.Quality is an index into QualitySettings.names. An index outside that range
            // throws here.
            view.Label.text = QualitySettings.names[playerModel.Settings.Quality];
            view.dispatcher.AddListener(SelectorEvent.Next, OnNext);
        }

        private void OnNext()
        {
            // Wraps past the last level: with six levels, 5 becomes (5+1)%6 = 0.
            playerModel.Settings.Quality = (playerModel.Settings.Quality + 1) % QualitySettings.names.Length;
            // Passing true also applies expensive changes such as anti-aliasing at once. The level
            // is set before the label so both show the same index.
            QualitySettings.SetQualityLevel(playerModel.Settings.Quality, true);
            view.Label.text = QualitySettings.names[playerModel.Settings.Quality];
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(SelectorEvent.Next, OnNext);
        }
    }
}
