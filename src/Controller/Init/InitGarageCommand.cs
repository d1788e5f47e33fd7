/*
 * Prepares the garage after its scene loads by checking the camera, switching to the garage
 * screen, showing the loader and raising VehicleChanged, in that order.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Init
{
    public class InitGarageCommand : EventCommand
    {
        public override void Execute()
        {
            dispatcher.Dispatch(GameEvent.CheckCamera);
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.GarageScreen);
            dispatcher.Dispatch(ScreenEvent.ShowLoader);
            dispatcher.Dispatch(GameEvent.VehicleChanged);
        }
    }
}
