/*
 * Returns from the pause screen to the HUD with the HUD counter flag off. It changes only the
 * screen model flag and the active screen, and leaves time scale, game state and vehicle audio as
 * they are.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Game
{
    public class ResumeCommand : EventCommand
    {
        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        public override void Execute()
        {
            screenModel.HUDCounter = false;
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.HudScreen);
        }
    }
}
