/*
 * Marks the environment as loaded and dispatches StartLevel, which starts the level only once the
 * car has also finished loading.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Init
{
    public class InitEnvironmentCommand : EventCommand
    {
        [Inject]
        public ISceneModel sceneModel { get; set; }

        public override void Execute()
        {
            sceneModel.EnvironmentLoaded = true;
            dispatcher.Dispatch(GameEvent.StartLevel);
        }
    }
}
