/*
 * Shows the checkpoint price. Paying it in coins continues from the checkpoint; too few coins
 * play the invalid-click sound. Watching a rewarded ad continues when the ad closes. Declining
 * shows the fail screen.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Ad.Enums;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Panel
{
    public class ContinuePanelMediator : EventMediator
    {
        [Inject]
        public ContinuePanelView view { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            // The price label is set once at registration, from gameModel.CheckPointPrice.
            view.PriceLabel.text = gameModel.CheckPointPrice.ToString();
            view.dispatcher.AddListener(ContinuePanelEvent.Pay, OnPay);
            view.dispatcher.AddListener(ContinuePanelEvent.WatchAd, OnWatchAd);
            view.dispatcher.AddListener(ContinuePanelEvent.Decline, OnDecline);
        }

        private void OnPay()
        {
            // CashOut both checks and spends. False means nothing was paid, so only the sound
            // plays and the panel stays open.
            if (!playerModel.CashOut(gameModel.CheckPointPrice))
            {
                dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.InvalidClick);
                return;
            }
            // The game saves right after paying, so the spent coins persist before CheckPoint
            // continues play.
            dispatcher.Dispatch(GameEvent.SaveGame);
            dispatcher.Dispatch(GameEvent.CheckPoint);
        }

        private void OnWatchAd()
        {
            // This only asks for a rewarded ad with the Checkpoint reward. Continuing depends on
            // the ad's result, handled elsewhere.
            dispatcher.Dispatch(AdEvent.ShowRewardedAd, RewardType.Checkpoint);
        }

        private void OnDecline()
        {
            // Declining spends no coins and moves straight to the fail screen.
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.FailScreen);
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(ContinuePanelEvent.Pay, OnPay);
            view.dispatcher.RemoveListener(ContinuePanelEvent.WatchAd, OnWatchAd);
            view.dispatcher.RemoveListener(ContinuePanelEvent.Decline, OnDecline);
        }
    }
}
