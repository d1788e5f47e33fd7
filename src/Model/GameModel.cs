/*
 * Holds the state of the level being played: level data and index, elapsed time, the last
 * checkpoint with its price and time, the fail reason, the reward type and the result record.
 * Reset starts a fresh attempt by creating a new result for the given level index, clearing the
 * checkpoint and time, and setting the state to Playing.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Model.Vo;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace Assets.Scripts.Model
{
    public class GameModel: IGameModel
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher Dispatcher { get; set; }
        private GameState _state;
        /// <summary>
        /// _timeScale, behind TimeScale, starts at 1, while CurrentTimeScale is a separate property
        /// that starts at 0.
        /// </summary>
        private float _timeScale = 1f;
        
        public LevelVo CurrentLevel { get; set; }
        public int CurrentLevelIndex { get; set; }
        public float CurrentTime { get; set; }
        public float CurrentTimeScale { get; set; }

        public FailType FailType { get; set; }
        public Transform LastCheckPoint { get; set; }
        public int CheckPointPrice { get; set; }
        public LevelResultVo LastResult { get; set; }
        public float CheckPointTime { get; set; }
        public bool AdvicedOnce { get; set; }
        public RewardType RewardType { get; set; }
        public int LastRoadPieceIndex { get; set; }

        public void Reset(int levelIndex)
        {
            LastResult = new LevelResultVo(levelIndex);
            LastCheckPoint = null;
            CurrentTime = 0;
            State = GameState.Playing; 
        }

        public GameState State
        {
            get { return _state; }
            set
            {
                if (_state==value)
                {
                    return;
                }

                _state = value;
            }
        }

        public float TimeScale
        {
            get { return _timeScale; }
            set
            {
                _timeScale = value;
            }
        }
    }

}
