/*
 * Continues a failed run from the last checkpoint reached. It records the checkpoint purchase and
 * event for tracking, puts the vehicle back at the checkpoint's pose, and sets the clock to the
 * time stored with that checkpoint. It then hands the main camera from the success controller back
 * to the driving controller and shows the HUD. It reads and then clears the checkpoint in the game
 * model, so it must run while LastCheckPoint is still set, as FailedCommand leaves it when it
 * offers the continue panel.
 */
using Assets.Scripts.Behaviour;
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Tracking;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Game
{
    public class CheckPointCommand : EventCommand
    {
        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        [Inject]
        public ITrackingService trackingService { get; set; }

        public override void Execute()
        {
            trackingService.Purchase(ProductType.Checkpoint.ToString(), CurrencyType.Coin.ToString(), gameModel.CheckPointPrice);
            trackingService.Event(ProductType.Checkpoint.ToString(), levelModel.CurrentLevelIndex.ToString());

            // Position and rotation are both copied from the checkpoint transform, so the vehicle
            // restarts facing along the track as it was when the checkpoint was stored.
            vehicleModel.Vehicle.transform.position = gameModel.LastCheckPoint.position;
            vehicleModel.Vehicle.transform.eulerAngles = gameModel.LastCheckPoint.eulerAngles;
            vehicleModel.Vehicle.transform.GetChild(1).gameObject.SetActive(true);
            // Child indices are taken from the vehicle hierarchy as it stands: child 1 is switched
            // back on and the last child is destroyed, so the prefab's child order must keep these
            // positions.
            Object.Destroy(vehicleModel.Vehicle.transform.GetChild(vehicleModel.Vehicle.transform.childCount - 1).gameObject);
            vehicleModel.Vehicle.SetActive(true);

            // With the checkpoint cleared, a further fail goes to the fail screen unless a new
            // checkpoint is reached first, because FailedCommand only offers a continue when
            // LastCheckPoint is set.
            gameModel.LastCheckPoint = null;
            gameModel.CurrentTime = gameModel.CheckPointTime;

            var successCameraController = Camera.main.GetComponent<SuccessCameraController>();
            successCameraController.enabled = false;
            var cameraController = Camera.main.gameObject.GetComponent<VehicleCameraController>();
            // The camera starts 10 units behind the level start point along its forward axis and
            // 10 units up, then looks at that point before the driving controller takes over.
            Vector3 vec = levelModel.LevelView.StartPoint.position + levelModel.LevelView.StartPoint.forward * -10f;
            vec.y += 10f;
            cameraController.transform.position = vec;
            cameraController.transform.LookAt(levelModel.LevelView.StartPoint.position);
            cameraController.enabled = true;
            screenModel.HUDCounter = true;
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.HudScreen);
        }
    }
}
