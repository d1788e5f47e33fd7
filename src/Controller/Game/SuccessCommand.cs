/*
 * Scores a finished level and pays out coins. It derives a star count from the elapsed time and a
 * perfect bonus from the coins collected. It then compares the run with the player's stored result
 * for the level, so that coin rewards and the bonus are not paid again on replays. Afterwards it
 * stores the result, credits the coins, and moves the last reached level forward when the furthest
 * level was finished. It also tracks success and duration, resets the fail count and checkpoint,
 * marks the game as completed, so later triggers of the run are ignored, and shows the success
 * screen before saving.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Model.Vo;
using Assets.Scripts.Service.Tracking;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Game
{
    public class SuccessCommand : EventCommand
    {
        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IProjectTrackingService trackingService { get; set; }

        public override void Execute()
        {
            gameModel.LastResult.ElapsedTime = gameModel.CurrentTime;
            // Thresholds are strict: with GoodTime 60 and BestTime 45, a time of 50 gives 2 stars,
            // 40 gives 3, and exactly 60 gives 1.
            int starCount = 1;
            if (gameModel.LastResult.ElapsedTime < levelModel.CurrentLevel.GoodTime)
                starCount = 2;

            if (gameModel.LastResult.ElapsedTime < levelModel.CurrentLevel.BestTime)
                starCount = 3;

            gameModel.LastResult.StarCount = starCount;
            gameModel.LastResult.RewardedCoin = levelModel.CurrentLevel.SuccessCoinCount;
            // The perfect bonus needs every collectable coin; collecting one fewer leaves
            // BonusCoin at its current value.
            if (gameModel.LastResult.CollectedCoin == levelModel.CurrentLevel.CollectableCoinCount)
                gameModel.LastResult.BonusCoin = levelModel.CurrentLevel.PerfectBonusCoinCount;

            bool firstTrack = false;

            // A stored result at position Index - 1 means this level was finished before, so
            // results are treated as ordered by 1-based level index.
            if (playerModel.Results.Count != 0 && playerModel.Results.Count > gameModel.LastResult.Index - 1)
            {
                var playerLastResult = playerModel.Results[gameModel.LastResult.Index - 1];
                // The perfect bonus is paid only once per level: if the stored result already
                // carries it, this run's bonus is dropped, otherwise the stored result takes this
                // run's bonus.
                if (playerLastResult.BonusCoin != 0)
                    gameModel.LastResult.BonusCoin = 0;
                else
                    playerLastResult.BonusCoin = gameModel.LastResult.BonusCoin;

                // A replay with fewer stars than the stored result earns no completion coins.
                if (playerLastResult.StarCount > gameModel.LastResult.StarCount)
                    gameModel.LastResult.RewardedCoin = 0;

                // On 3 stars the completion reward depends only on beating the stored time, e.g.
                // stored 42 and new 40 pays SuccessCoinCount and saves 40, while a new 44 pays
                // nothing.
                if (gameModel.LastResult.StarCount == 3)
                {
                    if (playerLastResult.ElapsedTime > gameModel.LastResult.ElapsedTime)
                    {
                        gameModel.LastResult.RewardedCoin = levelModel.CurrentLevel.SuccessCoinCount;
                        playerLastResult.ElapsedTime = gameModel.LastResult.ElapsedTime;
                    }
                    else
                    {
                        gameModel.LastResult.RewardedCoin = 0;
                    }
                }
            }
            else
            {
                // No stored result for this level means it was finished for the first time, so the
                // next level is flagged for unlocking.
                levelModel.UnlockLevel = true;
                firstTrack = true;
            }
            
            Camera.main.gameObject.GetComponent<CapsuleCollider>().enabled = false;

            playerModel.AddResult(gameModel.LastResult);
            playerModel.CashIn(gameModel.LastResult.GetTotalCoin());
            // The last reached index moves forward only when the level just finished is the
            // furthest one reached, so replays of earlier levels do not skip ahead.
            if (playerModel.LastLevelIndex == levelModel.CurrentLevelIndex)
            {
                playerModel.LastLevelIndex++;
            }

            trackingService.Level(levelModel.CurrentLevel.Id, GameEvent.Success.ToString(), firstTrack ? "first" : "replay");
            trackingService.Duration(levelModel.CurrentLevel.Id, gameModel.CurrentTime);

            playerModel.FailCount = 0;
            gameModel.AdvicedOnce = false;

            // The checkpoint is cleared so that the next run of any level starts without a
            // continue option.
            gameModel.LastCheckPoint = null;
            gameModel.State = GameState.Completed;
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.SuccessScreen);
            dispatcher.Dispatch(GameEvent.SaveGame);
        }
    }
}
