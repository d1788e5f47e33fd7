/*
 * Hands the level view to the level model, and runs the race timer between the timer starter
 * (StartTime) and the timer stopper (StopTime) through the game model's CurrentTimeScale.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.Entity
{
    public class LevelMediator : EventMediator
    {
        [Inject]
        public LevelView view { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        public override void OnRegister()
        {
            levelModel.LevelView = view;
            dispatcher.AddListener(GameEvent.StartTime, OnStartTime);
            dispatcher.AddListener(GameEvent.StopTime, OnStopTime);
        }

        private void OnStartTime()
        {
            gameModel.CurrentTimeScale = 1f;
        }

        private void OnStopTime()
        {
            gameModel.CurrentTimeScale = 0f;
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(GameEvent.StartTime, OnStartTime);
            dispatcher.RemoveListener(GameEvent.StopTime, OnStopTime);
        }
    }
}
