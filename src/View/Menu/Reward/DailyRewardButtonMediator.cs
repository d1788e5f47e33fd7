/*
 * Hides the button when no reward is due; its click opens the daily reward screen.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model.Reward;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Menu.Reward
{
    public class DailyRewardButtonMediator : EventMediator
    {
        [Inject]
        public DailyRewardButtonView view { get; set; }

        [Inject]
        public IRewardModel rewardModel { get; set; }

        public override void OnRegister()
        {
            // Visibility is decided once at registration. Claiming the reward does not hide this
            // button while the mediator lives.
            view.gameObject.SetActive(rewardModel.RewardDue);
            view.dispatcher.AddListener(DailyRewardEvent.Click, OnClick);
        }

        private void OnClick()
        {
            // The reward screen opens through ChangeScreen, and it returns with GameElement.Back
            // when it closes.
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.DailyRewardScreen);
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(DailyRewardEvent.Click, OnClick);
        }
    }
}
