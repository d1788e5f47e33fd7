/*
 * Shows the garage. It takes the shop type from the event, or Car when there is none. If the
 * garage scene is already loaded it switches screens and raises VehicleChanged, so after a
 * restart the garage shows the reset player's car. Otherwise it resets the scene flags,
 * game state and checkpoint, loads the Garage scene into the middle layer and clears the
 * background layer.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.View.Menu;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Load
{
    public class LoadGarageCommand : EventCommand
    {
        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        public override void Execute()
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.LoadingScreen);
            if (evt.data != null)
            {
                // Any payload other than a boxed ShopType throws an InvalidCastException here.
                sceneModel.GarageShopType = (ShopType) evt.data;
            }
            else
            {
                sceneModel.GarageShopType = ShopType.Car;
            }

            if (sceneModel.GarageLoaded)
            {
                dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.GarageScreen);
                dispatcher.Dispatch(GameEvent.VehicleChanged);
                return;
            }

            // The loaded flags are cleared so that a later level start waits again for both the
            // environment and the car.
            sceneModel.CarLoaded = false;
            sceneModel.EnvironmentLoaded = false;
            sceneModel.LastEnvironment = string.Empty;

            // The state is no longer Playing, so a late fail event is ignored by FailedCommand,
            // and the checkpoint is cleared so no continue carries over.
            gameModel.State = GameState.NotStarted;
            gameModel.LastCheckPoint = null;

            sceneModel.LoadScene("Garage", SceneLayer.Middle);
            sceneModel.Clear(SceneLayer.Background);
        }
    }
}
