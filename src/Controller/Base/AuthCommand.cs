/*
 * Runs as the last step of the startup sequence. It writes first-run defaults into the player
 * model (level 1, the starting coin amount and vehicle 1), hands the model to the back end as its
 * template, then starts login.
 */
using Assets.Scripts.Config;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Model.Vo;
using Assets.Scripts.Service.BackEnd;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Base
{
    public class AuthCommand : EventCommand
    {
        [Inject]
        public IBackEndService backEndService { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void Execute()
        {
            //default values
            playerModel.LastLevelIndex = 1;
            playerModel.Coin = GameConfig.InitCoinAmount;
            playerModel.AddVehicle(new VehicleStateVo(1));
            backEndService.SetTemplate(playerModel);
            backEndService.Login();
        }

    }
}
