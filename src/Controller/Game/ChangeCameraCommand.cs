/*
 * Cycles the vehicle's camera mode, applies it, copies it into the player's settings and
 * dispatches SaveGame so the choice is kept.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.command.impl;
using Assets.Scripts.Model.Vo;
using Assets.Scripts.Enum;
using UnityEngine;
using Assets.Scripts.Config;

namespace Assets.Scripts.Controller.Game
{
    public class ChangeCameraCommand : EventCommand
    {
        [Inject]
        public IVehicleModel vehicleModel { get; set; }
        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void Execute()
        {
            // Top wraps around to Follow; any other mode steps to the next CameraMode value, so
            // the cycle follows the order in which the enum is declared.
            if (vehicleModel.CameraMode == CameraMode.Top)
                vehicleModel.CameraMode = CameraMode.Follow;
            else
                vehicleModel.CameraMode++;

            vehicleModel.SetCamera(vehicleModel.CameraMode);

            playerModel.Settings.CameraMode = vehicleModel.CameraMode;

            dispatcher.Dispatch(GameEvent.SaveGame);
        }
    }
}
