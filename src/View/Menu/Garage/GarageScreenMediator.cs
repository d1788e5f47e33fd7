/*
 * Shows the coins and keeps them up to date, and shows the car shop when the garage was opened for
 * cars. Play loads the level map in place of the garage. Free coins offers a rewarded ad on the
 * watch-ad panel.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Ad.Enums;
using SmartLocalization;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Menu.Garage
{
    public class GarageScreenMediator : EventMediator
    {
        [Inject]
        public GarageScreenView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        public override void OnRegister()
        {
            // The label is filled once here because CoinChanged only covers later changes.
            OnCoinChanged();
            // The car shop is shown only when the garage was opened with ShopType.Car. Upgrade
            // hides it.
            view.CarShop.SetActive(sceneModel.GarageShopType == ShopType.Car);
            // CoinChanged is heard on the shared dispatcher, not the view's, because coins change
            // outside this screen. OnRemove must drop it.
            dispatcher.AddListener(GameEvent.CoinChanged, OnCoinChanged);
            view.dispatcher.AddListener(GarageScreenEvent.Play, OnPlay);
            view.dispatcher.AddListener(GarageScreenEvent.Photo, OnPhoto);
            view.dispatcher.AddListener(GarageScreenEvent.Settings, OnSettings);
            view.dispatcher.AddListener(GarageScreenEvent.FreeCoins, OnFreeCoins);
        }

        private void OnCoinChanged()
        {
            view.CoinLabel.text = playerModel.Coin.ToString();
        }

        private void OnPlay()
        {
            // The loading screen goes up first, then the Route scene loads on the Middle layer.
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.LoadingScreen);
            sceneModel.LoadScene("Route", SceneLayer.Middle);
        }

        private void OnPhoto()
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.PhotoScreen);
        }

        private void OnSettings()
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.SettingsScreen);
        }

        private void OnFreeCoins()
        {
            // All panel fields are set before OpenPanel, because PanelMediator copies them once
            // when the panel registers.
            screenModel.PanelName = PanelName.WatchAd;
            screenModel.ClearCallbacks();
            screenModel.LoadLevel = false;
            screenModel.Icon = "infoIcon";
            screenModel.Title = LanguageManager.Instance.GetTextValue("WatchAdTitle");
            screenModel.Description = LanguageManager.Instance.GetTextValue("WatchAdDescription");
            screenModel.ButtonLabel = LanguageManager.Instance.GetTextValue("ConfirmButton");
            screenModel.CancelButtonLabel = LanguageManager.Instance.GetTextValue("CancelButton");
            // PanelMediator runs this only after it has destroyed the panel, so the rewarded ad
            // for Cash starts with the panel already closed.
            screenModel.OnConfirm = () => dispatcher.Dispatch(AdEvent.ShowRewardedAd, RewardType.Cash);
            dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.WatchAdPanel);
        }

        public override void OnRemove()
        {
            // Dropping the shared listener keeps a removed screen from updating a label that no
            // longer exists.
            dispatcher.RemoveListener(GameEvent.CoinChanged, OnCoinChanged);
            view.dispatcher.RemoveListener(GarageScreenEvent.Play, OnPlay);
            view.dispatcher.RemoveListener(GarageScreenEvent.Photo, OnPhoto);
            view.dispatcher.RemoveListener(GarageScreenEvent.Settings, OnSettings);
            view.dispatcher.RemoveListener(GarageScreenEvent.FreeCoins, OnFreeCoins);
        }
    }
}
