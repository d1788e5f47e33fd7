/*
 * Restarts the current level from its start point. It tracks a level start, resets the vehicle,
 * reapplies the player's saved upgrades and camera mode, and enables the vehicle. It then resets
 * the game model for the current level index and restores normal time, which also undoes the
 * freeze set by PauseCommand. The HUD is shown last.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Tracking;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Game
{
    public class RetryCommand : EventCommand
    {
        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        [Inject]
        public IProjectTrackingService trackingService { get; set; }

        public override void Execute()
        {
            trackingService.Level(levelModel.CurrentLevel.Id, "Start");

            vehicleModel.ResetPositions(levelModel.LevelView.StartPoint);
            // Upgrades come from the player's stored record for the current vehicle, so upgrades
            // bought since the last start take effect on a retry.
            var vehicleState = playerModel.GetVehicleById(vehicleModel.CurrentVehicle.Id);
            vehicleModel.SetUpgrades(vehicleState);
            vehicleModel.SetCamera(vehicleModel.CameraMode);
            vehicleModel.Enable();

            gameModel.Reset(levelModel.CurrentLevelIndex);
            // Resetting the time scale here is what resumes physics after a pause or a finished
            // run.
            Time.timeScale = 1f;
            gameModel.CurrentTimeScale = 0;
            screenModel.ShowSuccessAd = true;
            screenModel.HUDCounter = false;
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.HudScreen);
        }
    }
}
