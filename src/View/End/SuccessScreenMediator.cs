/*
 * Runs the level-complete screen. Init copies the last result into the view, plays the victory
 * sound, advances the current level index and starts the view's step-by-step reveal with the
 * buttons disabled. When the reveal reports Completed, Complete waits one second and then opens
 * the game-over alert or the rate-us panel, or shows an interstitial. Activate enables the buttons
 * on every path, and on the interstitial path it waits for AdClosed if an ad is shown. The
 * _interactive flag gates the button handlers.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using UnityEngine;
using System;
using SmartLocalization;
using Assets.Scripts.Service.Ad.Enums;
using System.Collections;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;
using Assets.Scripts.Enum;
using Assets.Scripts.Service.Share;
using Assets.Scripts.Service.Ad.Interfaces;
using Assets.Scripts.Controller;
using Assets.Scripts.Config;
using System.Collections.Generic;

namespace Assets.Scripts.View.End
{
    public class SuccessScreenMediator : strange.extensions.mediation.impl.EventMediator
    {
        [Inject]
        public SuccessScreenView view { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public IAdService adService { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }
        [Inject]
        public IScreenModel screenModel { get; set; }

        [Inject]
        public IShareService shareService { get; set; }

        /// <summary>
        /// Cleared when an ad opens or the success interstitial starts, and set again by Activate;
        /// the handlers return early while it is false.
        /// </summary>
        private bool _interactive = true;

        public override void OnRegister()
        {
            view.dispatcher.AddListener(SuccessScreenEvent.Retry, OnRetry);
            view.dispatcher.AddListener(SuccessScreenEvent.NextLevel, OnNextLevel);
            view.dispatcher.AddListener(SuccessScreenEvent.Completed, OnAnimCompleted);
            view.dispatcher.AddListener(SuccessScreenEvent.MainMenu, OnMainMenu);
            view.dispatcher.AddListener(SuccessScreenEvent.PlaySoundFail, OnPlaySoundFail);
            view.dispatcher.AddListener(SuccessScreenEvent.PlaySoundSuccess, OnPlaySoundSuccess);
            view.dispatcher.AddListener(SuccessScreenEvent.Share, OnShare);

            dispatcher.AddListener(AdEvent.AdOpening, Deactivate);
            dispatcher.AddListener(AdEvent.AdClosed, Activate);
            dispatcher.AddListener(ScreenEvent.RateUsClosed, OnRateUsClosed);

            Init();
        }

        private void Init()
        {
            // ElapsedTime is read as seconds, so 83.25 shows as 01:23.250; Minutes is the
            // component within the hour, so a 61-minute run would show 01.
            var timeSpan = TimeSpan.FromSeconds(gameModel.LastResult.ElapsedTime);

            view.Time = string.Format("{0:D2}:{1:D2}.{2:D3}",
                timeSpan.Minutes,
                timeSpan.Seconds,
                timeSpan.Milliseconds);

            view.StarCount = gameModel.LastResult.StarCount;
            view.CollectedCoin = gameModel.LastResult.CollectedCoin;
            view.BonusCoin = gameModel.LastResult.BonusCoin;
            view.TotalCoin = gameModel.LastResult.GetTotalCoin();
            view.Title = LanguageManager.Instance.GetTextValue("Level") + " " + gameModel.LastResult.Index;
            // Shown after the collected count, e.g. /20 for a level with 20 collectable coins.
            view.CollectedCoinLabel.PostText = "/" + levelModel.CurrentLevel.CollectableCoinCount;
            view.BonusCoinLabel.EndColor = view.NoBonusColor;

            // EndColor is always NoBonusColor, but the color-change flag is set only when the
            // bonus is zero.
            if (gameModel.LastResult.BonusCoin == 0)
            {
                view.BonusCoinLabel.ChangeColor = true;
            }

            // The buttons stay disabled through the reveal; only Activate enables them.
            view.DisableButtons();

            dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.Victory);

            // Compared before the increment. With 10 levels and index 10, the next-level button
            // hides and the index becomes 11, which Complete treats as game over.
            if (levelModel.CurrentLevelIndex == levelModel.LevelList.Count)
            {
                view.NextLevelButton.SetActive(false);
            }

            levelModel.CurrentLevelIndex++;

            view.StartAnimation();
        }

        private void OnAnimCompleted(IEvent payload)
        {
            // An ad that opened during the reveal makes this completion event do nothing.
            if (!_interactive)
            {
                return;
            }

            dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.Warning);

            StartCoroutine(Complete());
        }

        private void OnPlaySoundSuccess(IEvent payload)
        {
        }

        private void OnPlaySoundFail(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

            // The view sends this before each counter other than the bonus label, so the
            // invalid-click sound plays only for runs without a bonus.
            if (gameModel.LastResult.BonusCoin == 0)
            {
                dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.InvalidClick);
            }
        }

        private void OnMainMenu(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

            dispatcher.Dispatch(GameEvent.LoadGarage);
            UnityEngine.Object.Destroy(gameObject);
        }

        private void OnRetry(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

            // Undoes the increment from Init, so LoadLevel reloads the level just finished.
            levelModel.CurrentLevelIndex--;

            dispatcher.Dispatch(GameEvent.LoadLevel);
            UnityEngine.Object.Destroy(gameObject);
        }

        private void OnNextLevel(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

            // Init has already moved the index to the next level.
            dispatcher.Dispatch(GameEvent.LoadLevel);
            UnityEngine.Object.Destroy(gameObject);
        }

        private void OnShare(IEvent payload)
        {
            if (!_interactive)
            {
                return;
            }

            var message = "I get " + gameModel.LastResult.GetTotalCoin() + " coins on level " + gameModel.LastResult.Index + ". Come and beat me! ";
            var storeUrl = "https://play.google.com/store/apps/details?id=com.example.hillgame";

            shareService.Share(message + storeUrl, string.Empty, storeUrl, string.Empty);
        }

        private void OnRateUsClosed(IEvent payload)
        {
            // The rate-us path in Complete hides this object; it is shown again when that panel
            // reports closing.
            gameObject.SetActive(true);
        }

        private void Activate()
        {
            _interactive = true;

            view.EnableButtons();
        }

        private void Deactivate()
        {
            _interactive = false;
        }

        private IEnumerator Complete()
        {
            yield return new WaitForSeconds(1f);

            // Index equal to the level count plus one means Init stepped past the last level, so
            // the game-over alert is shown.
            if (levelModel.CurrentLevelIndex == levelModel.LevelList.Count + 1)
            {
                screenModel.PanelName = PanelName.GameOver;
                screenModel.Icon = "likeIcon";
                screenModel.Title = LanguageManager.Instance.GetTextValue("Congrats");
                screenModel.Description = LanguageManager.Instance.GetTextValue("GameOver");
                screenModel.ButtonLabel = LanguageManager.Instance.GetTextValue("ConfirmButton");
                screenModel.ClearCallbacks();

                Activate();

                dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.AlertPanel);
            }
            else if (playerModel.Settings.ShowRateUs && gameModel.LastResult.Index % GameConfig.ShowRateUsPanelAfterEveryLevel == 0)
            {
                // Reached when rate-us is enabled and the level number is a multiple of
                // ShowRateUsPanelAfterEveryLevel (every 5th level if it is 5). If the panel was
                // already suggested, only the buttons are enabled.
                if (!screenModel.RateUsAdviced)
                {
                    screenModel.PanelName = PanelName.RateUs;
                    // While ShowSuccessAd stays false, the interstitial branch below is skipped.
                    screenModel.ShowSuccessAd = false;

                    dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.RateUsPanel);

                    Activate();

                    // The screen hides while the rate-us panel is up, and yield break ends the
                    // coroutine here.
                    gameObject.SetActive(false);

                    yield break;
                }

                Activate();
            }
            else if (screenModel.ShowSuccessAd)
            {
                _interactive = false;
                // The flag is used up, so this branch shows at most one interstitial until it is
                // set again.
                screenModel.ShowSuccessAd = false;

                if (!adService.ShowInterstitial(AdShowType.Now))
                {
                    // No ad shown means no AdClosed, so the buttons are enabled here.
                    Activate();
                }
            }
            else
            {
                Activate();
            }
        }

        public override void OnRemove()
        {
            // The view's animation list is cleared and nulled, so no reveal step may run after
            // this.
            view.Dispose();

            StopCoroutine(Complete());
            view.dispatcher.RemoveListener(SuccessScreenEvent.Retry, OnRetry);
            view.dispatcher.RemoveListener(SuccessScreenEvent.NextLevel, OnNextLevel);
            view.dispatcher.RemoveListener(SuccessScreenEvent.Completed, OnAnimCompleted);
            view.dispatcher.RemoveListener(SuccessScreenEvent.MainMenu, OnMainMenu);
            view.dispatcher.RemoveListener(SuccessScreenEvent.PlaySoundFail, OnPlaySoundFail);
            view.dispatcher.RemoveListener(SuccessScreenEvent.PlaySoundSuccess, OnPlaySoundSuccess);
            view.dispatcher.RemoveListener(SuccessScreenEvent.Share, OnShare);
            dispatcher.RemoveListener(AdEvent.AdOpening, Deactivate);
            dispatcher.RemoveListener(AdEvent.AdClosed, Activate);
            dispatcher.RemoveListener(ScreenEvent.RateUsClosed, OnRateUsClosed);
        }
    }
}
