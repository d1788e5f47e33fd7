/*
 * Handles the pause menu buttons. On register it may show an interstitial ad. While the ad is up,
 * _interactive is false and every button handler returns without acting. That holds when
 * ShowInterstitial returns true, and from AdOpening until AdClosed. Resume, Retry, Settings and
 * Main Menu each dispatch their event and then destroy the pause screen.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Ad.Enums;
using Assets.Scripts.Service.Ad.Interfaces;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using AdEvent = Assets.Scripts.Service.Ad.Enums.AdEvent;

namespace Assets.Scripts.View.Game
{
    public class PauseScreenMediator : EventMediator
    {
        [Inject]
        public PauseScreenView view { get; set; }

        [Inject]
        public IAdService adService { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        /// <summary>
        /// Guard so this mediator asks for an ad at most once.
        /// </summary>
        private bool _showAd;
        /// <summary>
        /// Starts true so the menu works when no ad is shown.
        /// </summary>
        private bool _interactive = true;

        public override void OnRegister()
        {
            view.dispatcher.AddListener(PauseScreenEvent.Resume, OnResume);
            view.dispatcher.AddListener(PauseScreenEvent.Retry, OnRetry);
            view.dispatcher.AddListener(PauseScreenEvent.ExtraSettings, OnExtraSettings);
            view.dispatcher.AddListener(PauseScreenEvent.MainMenu, OnMainMenu);
            view.dispatcher.AddListener(PauseScreenEvent.Settings, OnSettings);
            dispatcher.AddListener(AdEvent.AdOpening, OnAdOpening);
            dispatcher.AddListener(AdEvent.AdClosed, OnAdClosed);

            if (_showAd)
            {
                return;
            }

            _showAd = true;

            // The result of ShowInterstitial is read as "an ad is now on screen"; true blocks the
            // buttons until AdClosed arrives.
            _interactive = !adService.ShowInterstitial(AdShowType.Timer);
        }

        private void OnExtraSettings(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

        }

        private void OnMainMenu(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

            // Restores normal game speed before the garage loads.
            Time.timeScale = 1f;
            dispatcher.Dispatch(GameEvent.LoadGarage);
            // Removes the pause screen after the event is sent; OnRemove then unhooks its
            // listeners.
            Destroy(gameObject);
        }

        private void OnSettings(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

            dispatcher.Dispatch(ScreenEvent.ChangeScreen, Assets.Scripts.Enum.GameElement.SettingsScreen);
            Destroy(gameObject);
        }

        private void OnRetry(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

            dispatcher.Dispatch(GameEvent.LoadLevel);
            Destroy(gameObject);
        }

        private void OnResume(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

            dispatcher.Dispatch(GameEvent.Resume);
            Destroy(gameObject);
        }

        private void OnAdClosed()
        {
            // Buttons work again once the ad has closed.
            _interactive = true;
        }

        private void OnAdOpening()
        {
            // Blocks the buttons while an ad opens, including one opened after register.
            _interactive = false;
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(PauseScreenEvent.Resume, OnResume);
            view.dispatcher.RemoveListener(PauseScreenEvent.Retry, OnRetry);
            view.dispatcher.RemoveListener(PauseScreenEvent.ExtraSettings, OnExtraSettings);
            view.dispatcher.RemoveListener(PauseScreenEvent.MainMenu, OnMainMenu);
            view.dispatcher.RemoveListener(PauseScreenEvent.Settings, OnSettings);
            dispatcher.RemoveListener(AdEvent.AdOpening, OnAdOpening);
            dispatcher.RemoveListener(AdEvent.AdClosed, OnAdClosed);
        }
    }
}
