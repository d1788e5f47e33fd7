/*
 * Pays out a rewarded ad when it closes. With a positive reward amount, it either credits cash and
 * shows a reward panel or starts the checkpoint flow, depending on the reward type that
 * ShowRewardedAdCommand stored on the game model. The loader is hidden in every case.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Ad.Interfaces;
using strange.extensions.command.impl;

namespace Assets.Scripts.Controller.Ad
{
    public class AdClosedCommand : EventCommand
    {
        [Inject]
        public IPlayerModel playerModel { get; set; }
        [Inject]
        public IAdService adService { get; set; }
        [Inject]
        public IGameModel gameModel { get; set; }
        [Inject]
        public IScreenModel screenModel { get; set; }

        public override void Execute()
        {
            // A zero or negative amount skips both reward branches, and any reward type other than
            // Cash or Checkpoint is ignored.
            if (adService.CurrentRewardAmount > 0)
            {
                if (gameModel.RewardType == RewardType.Cash)
                {
                    playerModel.CashIn(adService.CurrentRewardAmount);
                    dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.CashIn);
                    screenModel.PanelName = PanelName.Reward;
                    screenModel.ClearCallbacks();
                    // The panel shows the raw amount, so a reward of 150 becomes "150".
                    screenModel.Description = adService.CurrentRewardAmount.ToString();
                    // OnConfirm is assigned only when LoadLevel is set; confirming the panel then
                    // also dispatches LoadLevel.
                    if (screenModel.LoadLevel)
                        screenModel.OnConfirm = () => { dispatcher.Dispatch(GameEvent.LoadLevel); };
                    dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.RewardPanel);
                    dispatcher.Dispatch(GameEvent.SaveGame);
                }
                else if (gameModel.RewardType == RewardType.Checkpoint)
                {
                    dispatcher.Dispatch(GameEvent.CheckPoint);
                }
            }

            dispatcher.Dispatch(ScreenEvent.HideLoader);
        }
    }
}
