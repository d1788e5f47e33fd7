/*
 * Pauses a running level by silencing the vehicle audio, setting the game state to Pause and
 * freezing time. It then shows the pause screen and saves the game.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Game
{
    public class PauseCommand : EventCommand
    {
        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        public override void Execute()
        {
            var audio = vehicleModel.Vehicle.GetComponent<EVP.VehicleAudio>();
            audio.enabled = false;
            
            gameModel.State = GameState.Pause;

            // A time scale of zero stops physics and all time-scaled updates until something sets
            // Time.timeScale again, as RetryCommand does.
            Time.timeScale = 0f;

            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.PauseScreen);
            dispatcher.Dispatch(GameEvent.SaveGame);
        }
    }
}
