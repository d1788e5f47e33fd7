/*
 * Switches to the level selection screen after checking the camera.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Init
{
    public class InitRouteCommand : EventCommand
    {
        public override void Execute()
        {
            dispatcher.Dispatch(GameEvent.CheckCamera);
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.LevelScreen);
        }
    }
}
