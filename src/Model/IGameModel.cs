/*
 * State shared through a level. Loading resets State to NotStarted and LastCheckPoint to null, and
 * triggers act only while State is Playing. Checkpoints copy CurrentTime into CheckPointTime, and
 * StartTime and StopTime set CurrentTimeScale to one and zero.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Model.Vo;
using UnityEngine;

namespace Assets.Scripts.Model
{
    public interface IGameModel
    {
        GameState State { get; set; }
        RewardType RewardType { get; set; }
        FailType FailType { get; set; }
        int CheckPointPrice { get; set; }
        Transform LastCheckPoint { get; set; }
        float CheckPointTime { get; set; }
        float CurrentTime { get; set; }
        float CurrentTimeScale { get; set; }
        int LastRoadPieceIndex { get; set; }
        LevelResultVo LastResult { get; set; }
        bool AdvicedOnce { get; set; }
        void Reset(int levelIndex);
    }
}
