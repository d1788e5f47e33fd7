/*
 * Starts the game over: it shows the loading screen, resets the player model, puts back the
 * defaults AuthCommand sets (level 1, the starting coins, vehicle 1), saves them so the back end
 * loads them, and logs in again through it.
 */
using UnityEngine;
using strange.extensions.command.impl;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Config;
using Assets.Scripts.Model.Vo;
using Assets.Scripts.Service.BackEnd;
using Assets.Scripts.Enum;

namespace Assets.Scripts.Controller.Base
{
    public class RestartCommand : EventCommand
    {
        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public IBackEndService backEndService { get; set; }

        public override void Execute()
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.LoadingScreen);
            playerModel.Reset();
            // These defaults are written after Reset so the reset does not wipe them.
            playerModel.LastLevelIndex = 1;
            playerModel.Coin = GameConfig.InitCoinAmount;
            playerModel.AddVehicle(new VehicleStateVo(1));
            backEndService.SaveGame(playerModel);
            backEndService.Login();
        }
    }
}
