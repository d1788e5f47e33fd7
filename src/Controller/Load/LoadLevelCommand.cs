/*
 * Loads the current level: the loading screen, the level's scene in the middle layer and its
 * environment scene in the background layer. An environment that is already loaded is kept, so
 * only the level scene and the car load again. StartLevel follows once both are in.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Load
{
    public class LoadLevelCommand : EventCommand
    {
        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        public override void Execute()
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.LoadingScreen);
            var level = levelModel.CurrentLevel;

            sceneModel.CarLoaded = false;
            gameModel.State = GameState.NotStarted;
            gameModel.LastCheckPoint = null;

            sceneModel.LoadScene(level.Bundle, SceneLayer.Middle);
            if (sceneModel.LastEnvironment != level.Enviroment)
            {
                sceneModel.EnvironmentLoaded = false;
                sceneModel.LastEnvironment = level.Enviroment;
                sceneModel.LoadScene(level.Enviroment, SceneLayer.Background);
            }
        }
    }
}
