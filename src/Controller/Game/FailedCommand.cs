/*
 * Ends a run as failed and chooses between the continue panel and the fail screen. It stops the
 * vehicle, counts the fail, records the fail type for tracking and marks the game as completed. It
 * saves the game after either screen change.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.NetConnection;
using Assets.Scripts.Service.Tracking;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Game
{
    public class FailedCommand : EventCommand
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
        public IScreenModel screenModel { get; set; }

        [Inject]
        public IProjectTrackingService trackingService { get; set; }

        [Inject]
        public INetConnectionService netConnectionService { get; set; }

        public override void Execute()
        {
            // Once a fail has been handled the state is Completed, so any further fail events from
            // the same run return here and are not counted twice.
            if (gameModel.State != GameState.Playing)
                return;

            vehicleModel.Disable();
            playerModel.FailCount++;
            // The event data must be a boxed FailType; any other payload throws an
            // InvalidCastException at this cast.
            gameModel.FailType = (FailType)evt.data;
            trackingService.Level(levelModel.CurrentLevel.Id, GameEvent.Failed.ToString(), gameModel.FailType.ToString(), gameModel.LastRoadPieceIndex);

            gameModel.State = GameState.Completed;
            // A continue is offered only when a checkpoint was reached, the fail was not caused by
            // fuel and the network is available; in every other case the code falls through to the
            // fail screen.
            if (gameModel.LastCheckPoint != null && gameModel.FailType != FailType.Fuel)
            {
                if (levelModel.CurrentLevel.CheckPointCount != 0)
                    gameModel.CheckPointPrice = levelModel.CurrentLevel.SuccessCoinCount / levelModel.CurrentLevel.CheckPointCount / 4;

                if (netConnectionService.Available)
                {
                    dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.ContinuePanel);
                    dispatcher.Dispatch(GameEvent.SaveGame);
                    return;
                }
            }
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.FailScreen);
            dispatcher.Dispatch(GameEvent.SaveGame);
        }
    }
}
