/*
 * Starts a rewarded video. It first records the requested reward type on the game model for
 * AdClosedCommand. With a network connection it asks the ad service to show a video; without one
 * it shows a no-connection alert. When the ad service cannot show a video, it logs a tracking
 * event and shows a try-later alert instead.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Ad.Interfaces;
using strange.extensions.command.impl;
using Assets.Scripts.Service.Tracking;
using Assets.Scripts.Enum;
using Assets.Scripts.Service.Ad.Enums;
using Assets.Scripts.Service.NetConnection;

namespace Assets.Scripts.Controller.Ad
{
    public class ShowRewardedAdCommand : EventCommand
    {
        [Inject]
        public IAdService adService { get; set; }
        [Inject]
        public IGameModel gameModel { get; set; }
        [Inject]
        public ITrackingService trackingService { get; set; }
        [Inject]
        public IScreenModel screenModel { get; set; }
        [Inject]
        public INetConnectionService netConnectionService { get; set; }

        public override void Execute()
        {
            // evt.data must hold a boxed RewardType; a null or unrelated boxed value throws at
            // this cast.
            gameModel.RewardType = (RewardType)evt.data;

            if (netConnectionService.Available)
            {
                // A Checkpoint reward asks for the Coin show type and every other reward type asks
                // for Cash; a false return means no video was shown.
                if (!adService.ShowRewardBasedVideo((gameModel.RewardType == RewardType.Checkpoint) ? AdShowType.Coin : AdShowType.Cash))
                {
                    trackingService.Event(TrackingCategory.Ad.ToString(), "Rewarded", "TryLater");
                    screenModel.PanelName = PanelName.TryLaterWarning;
                    screenModel.Icon = "infoIcon";
                    screenModel.Title = SmartLocalization.LanguageManager.Instance.GetTextValue("TryLaterTitle");
                    screenModel.Description = SmartLocalization.LanguageManager.Instance.GetTextValue("TryLaterDescription");
                    screenModel.ButtonLabel = SmartLocalization.LanguageManager.Instance.GetTextValue("ConfirmButton");
                    // The two alert branches differ only in panel name and localized text keys;
                    // both clear callbacks and then open the alert panel.
                    screenModel.ClearCallbacks();
                    dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.AlertPanel);
                }
            }
            else
            {
                screenModel.PanelName = PanelName.NoConnectionWarning;
                screenModel.Icon = "infoIcon";
                screenModel.Title = SmartLocalization.LanguageManager.Instance.GetTextValue("NoConnection");
                screenModel.Description = SmartLocalization.LanguageManager.Instance.GetTextValue("NoConnectionDescription");
                screenModel.ButtonLabel = SmartLocalization.LanguageManager.Instance.GetTextValue("ConfirmButton");
                screenModel.ClearCallbacks();
                dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.AlertPanel);
            }

        }
    }
}
