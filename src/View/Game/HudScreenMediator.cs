/*
 * Runs the race HUD. On register it fills the coin, level and control-type displays and sets
 * Time.timeScale to 1. Then, depending on screenModel.HUDCounter, it either runs a countdown or
 * starts play at once. Both paths end with the vehicle enabled and the game state set to Playing,
 * after which Update adds frame time to gameModel.CurrentTime and shows it. The Pause and Settings
 * buttons dispatch Pause and destroy the HUD; the camera button is sent on as
 * GameEvent.ChangeCamera.
 */
using System.Collections;
using Assets.Scripts.Config;
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using JetBrains.Annotations;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.View.Game
{
    public class HudScreenMediator : EventMediator
    {
        [Inject]
        public HudScreenView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        /// <summary>
        /// Countdown start value: the label shows 3, 2, 1, and play begins when it reaches 0.
        /// </summary>
        private int _counter = 3;

        public override void OnRegister()
        {

            view.dispatcher.AddListener(HudScreenEvent.ChangeCamera, OnChangeCamera);
            view.dispatcher.AddListener(HudScreenEvent.Settings, OnSettings);
            view.dispatcher.AddListener(HudScreenEvent.Pause, OnPause);
            dispatcher.AddListener(GameEvent.CoinChanged, OnCoinChanged);

            // Fills the coin labels now; later changes come through CoinChanged. This first fill
            // also marks the view as initialised, so the collected-coin animation does not play
            // yet.
            OnCoinChanged();

            view.Level = levelModel.CurrentLevelIndex;
            view.Type = playerModel.Settings.ControllerType;

            // WaitForSeconds in the countdown uses scaled time, so it only elapses when timeScale
            // is above 0.
            Time.timeScale = 1f;

            if (screenModel.HUDCounter)
            {
                // Shows the stored time during the countdown. Update does not advance it until the
                // state is Playing.
                view.Time = gameModel.CurrentTime;
                view.CounterLabel.text = _counter.ToString();
                view.CounterLabel.gameObject.GetComponent<Animation>().Play();

                StartCoroutine(StartCounter());
            }
            else
            {
                vehicleModel.Enable();
                gameModel.State = GameState.Playing;

                view.CounterLabel.gameObject.SetActive(false);
            }
        }

        private void OnSettings(IEvent payload)
        {
            dispatcher.Dispatch(GameEvent.Pause);
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.SettingsScreen);

            // Destroying this object removes the HUD, and OnRemove then unhooks its listeners.
            Destroy(gameObject);
        }

        private void OnChangeCamera(IEvent payload)
        {
            dispatcher.Dispatch(GameEvent.ChangeCamera);
        }

        private void OnPause(IEvent payload)
        {
            dispatcher.Dispatch(GameEvent.Pause);

            Destroy(gameObject);
        }

        /// <summary>
        /// Each tick waits, decrements, and then starts a new copy of itself instead of looping.
        /// With _counter at 3, play begins after three tick durations, with 2 and 1 shown in
        /// between.
        /// </summary>
        public IEnumerator StartCounter()
        {
            yield return new WaitForSeconds(GameConfig.CountDownTickDuration);

            _counter--;
            if (_counter == 0)
            {
                vehicleModel.Enable();
                gameModel.State = GameState.Playing;

                view.CounterLabel.gameObject.SetActive(false);
            }
            else
            {
                view.CounterLabel.text = _counter.ToString();
                view.CounterLabel.gameObject.GetComponent<Animation>().Play();

                StartCoroutine(StartCounter());
            }
        }

        [UsedImplicitly]
        private void Update()
        {
            if (gameModel.State != GameState.Playing)
            {
                return;
            }

            // While CurrentTimeScale is 0 the race timer holds, even though the state is Playing.
            if (gameModel.CurrentTimeScale == 0f)
            {
                return;
            }

            // Time.deltaTime is scaled by Time.timeScale, so slowed game time also slows the race
            // timer.
            gameModel.CurrentTime += Time.deltaTime;
            view.Time = gameModel.CurrentTime;
        }

        private void OnCoinChanged()
        {
            view.Coin = playerModel.Coin;
            // Example: 5 coins collected of 12 in the level shows "5/12".
            view.CollectedCoin = gameModel.LastResult.CollectedCoin + "/" + levelModel.CurrentLevel.CollectableCoinCount;
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(HudScreenEvent.ChangeCamera, OnChangeCamera);
            view.dispatcher.RemoveListener(HudScreenEvent.Settings, OnSettings);
            view.dispatcher.RemoveListener(HudScreenEvent.Pause, OnPause);
            dispatcher.RemoveListener(GameEvent.CoinChanged, OnCoinChanged);
        }
    }
}
