/*
 * Shows today's reward. Claiming it, once a day, cashes in its coins and saves; then, as on close,
 * the previous screen comes back.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Model.Reward;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Menu.Reward
{
    public class DailyRewardScreenMediator : EventMediator
    {
        [Inject]
        public DailyRewardScreenView view { get; set; }

        [Inject]
        public IRewardModel rewardModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            // Both labels are read from CurrentReward once, when the screen registers.
            view.DayLabel.text = rewardModel.CurrentReward.Day.ToString();
            view.CoinLabel.text = rewardModel.CurrentReward.Coin.ToString();
            view.dispatcher.AddListener(DailyRewardEvent.Claim, OnClaim);
            view.dispatcher.AddListener(DailyRewardEvent.Close, OnClose);
        }

        private void OnClaim()
        {
            // The RewardDue guard makes a repeated claim only close the screen, without paying
            // twice.
            if (rewardModel.RewardDue)
            {
                // The coin amount is read before Claim is called. The save goes out after both
                // model changes, so the coins and the claim persist together.
                playerModel.CashIn(rewardModel.CurrentReward.Coin);
                rewardModel.Claim();
                dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.CashIn);
                dispatcher.Dispatch(GameEvent.SaveGame);
            }
            // Closing happens whether or not anything was paid.
            OnClose();
        }

        private void OnClose()
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.Back);
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(DailyRewardEvent.Claim, OnClaim);
            view.dispatcher.RemoveListener(DailyRewardEvent.Close, OnClose);
        }
    }
}
