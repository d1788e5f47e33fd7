/*
 * Starts a level once both the environment and the car are loaded. InitEnvironmentCommand and
 * LoadCarCommand each dispatch StartLevel after setting their own flag, so whichever finishes
 * second gets past the first check. The level itself is then begun through the Retry event.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using EVP;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Game
{
    public class StartLevelCommand : EventCommand
    {
        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        public override void Execute()
        {
            // When only one of the two loads has finished, nothing happens; the other load
            // dispatches StartLevel again when it finishes.
            if (!sceneModel.EnvironmentLoaded || !sceneModel.CarLoaded)
                return;

            // Both flags can be set while no vehicle object exists, and in that case the player is
            // sent back to the level screen.
            if (vehicleModel.Vehicle == null)
            {
                dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.LevelScreen);
                return;
            }

            VehicleController vehicleController = vehicleModel.Vehicle.GetComponent<VehicleController>();
            vehicleController.enabled = true;
            
            dispatcher.Dispatch(GameEvent.Retry);
        }
    }
}
