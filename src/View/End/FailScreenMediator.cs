/*
 * Runs the fail screen. On registration it plays the fail sound, picks an icon and a localized
 * title from the game model's fail type, and then either shows a timed interstitial or falls back
 * to the in-house ad. Button clicks arrive as events on the view's dispatcher and are handled only
 * while the view listeners are attached. An opening ad detaches them and a closing ad attaches
 * them again. Each button handler dispatches a navigation event and destroys this game object, and
 * OnRemove then detaches every listener.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Ad.Enums;
using UnityEngine;
using SmartLocalization;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;
using Assets.Scripts.Service.Ad.Interfaces;
using Assets.Scripts.Enum;
using Assets.Scripts.View.Menu;
using Assets.Scripts.Service.InHouse;

namespace Assets.Scripts.View.End
{
    public class FailScreenMediator : strange.extensions.mediation.impl.EventMediator
    {
        [Inject]
        public FailScreenView view { get; set; }

        [Inject]
        public IAdService adService { get; set; }

        [Inject]
        public IInHouseAdService inHouseAdService { get; set; }

        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        public override void OnRegister()
        {
            // The buttons are wired before the ad check so they respond even if no ad event
            // arrives; Activate may run again from AdClosed or AdviceAndAds.
            Activate();

            dispatcher.AddListener(AdEvent.AdOpening, Deactivate);
            dispatcher.AddListener(AdEvent.AdClosed, Activate);

            dispatcher.Dispatch(GameEvent.PlayAudio, AudioClipType.Fail);
            
            // A fail type other than these three leaves the sprite the prefab already holds.
            switch (gameModel.FailType)
            {
                case FailType.Stuck:
                    view.Icon.sprite = Resources.Load<Sprite>("GUI/Sprites/damagedIcon");
                    break;
                case FailType.Fuel:
                    view.Icon.sprite = Resources.Load<Sprite>("GUI/Sprites/emptyTankIcon");
                    break;
                case FailType.Exploded:
                    view.Icon.sprite = Resources.Load<Sprite>("GUI/Sprites/explosionIcon");
                    break;
            }

            view.Icon.SetNativeSize();
            // The localization key is built from the enum name, so FailType.Fuel looks up
            // FailTypeFuel and each member needs a matching entry.
            view.TitleLabel.text = LanguageManager.Instance.GetTextValue("FailType" + gameModel.FailType.ToString());

            AdviceAndAds();
        }

        /// <summary>
        /// Loads main menu
        /// </summary>
        /// <param name="payload"></param>
        private void OnMainMenu(IEvent payload)
        {
            dispatcher.Dispatch(GameEvent.LoadGarage);
            // Destroying the game object leads StrangeIoC to call OnRemove, which detaches the
            // listeners.
            Object.Destroy(gameObject);
        }

        /// <summary>
        /// Loads upgrade menu
        /// </summary>
        /// <param name="payload"></param>
        private void OnUpgrade(IEvent payload)
        {
            dispatcher.Dispatch(GameEvent.LoadGarage, ShopType.Upgrade);
            Object.Destroy(gameObject);
        }

        /// <summary>
        /// Loads current level
        /// </summary>
        /// <param name="payload"></param>
        private void OnRetry(IEvent payload)
        {
            dispatcher.Dispatch(GameEvent.LoadLevel);
            Object.Destroy(gameObject);
        }

        private void AdviceAndAds()
        {
            // When ShowInterstitial reports false for the timer rule, the in-house ad is shown and
            // the buttons are wired straight away instead of waiting for AdClosed.
            if (!adService.ShowInterstitial(AdShowType.Timer))
            {
                inHouseAdService.Show();
                Activate();
            }
        }

        private void Activate()
        {
            view.dispatcher.AddListener(FailScreenEvent.Retry, OnRetry);
            view.dispatcher.AddListener(FailScreenEvent.Upgrade, OnUpgrade);
            view.dispatcher.AddListener(FailScreenEvent.MainMenu, OnMainMenu);
            view.dispatcher.AddListener(FailScreenEvent.Settings, OnSettings);
        }

        private void OnSettings(IEvent payload)
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.SettingsScreen);
            Object.Destroy(gameObject);
        }

        private void Deactivate()
        {
            // Removes the same four handlers that Activate adds, so taps while an ad is open are
            // ignored.
            view.dispatcher.RemoveListener(FailScreenEvent.Retry, OnRetry);
            view.dispatcher.RemoveListener(FailScreenEvent.Upgrade, OnUpgrade);
            view.dispatcher.RemoveListener(FailScreenEvent.MainMenu, OnMainMenu);
            view.dispatcher.RemoveListener(FailScreenEvent.Settings, OnSettings);
        }

        public override void OnRemove()
        {
            Deactivate();

            // The global ad listeners are removed too, so a later ad event cannot rewire a view
            // that is being destroyed.
            dispatcher.RemoveListener(AdEvent.AdOpening, Deactivate);
            dispatcher.RemoveListener(AdEvent.AdClosed, Activate);
        }
    }
}
