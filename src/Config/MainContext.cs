/*
 * Builds the root context that the other contexts share. It bridges game, screen and ad events
 * across contexts, registers models and services as cross-context singletons, links the menu,
 * panel, HUD and control views to mediators, and wires the startup and game-flow commands. At
 * START a sequence loads data, shaders and items, then AuthCommand logs in. Back-end events then
 * lead to LoggedInCommand and InitMainCommand. Game events raised in the level, garage or route
 * contexts reach the commands bound here through the bridge.
 */
using Assets.Scripts.Controller.Ad;
using Assets.Scripts.Controller.Base;
using Assets.Scripts.Controller.Init;
using Assets.Scripts.Controller.Load;
using Assets.Scripts.Core.Testing;
using Assets.Scripts.Event;
using Assets.Scripts.Manager;
using Assets.Scripts.Model;
using Assets.Scripts.Model.Message;
using Assets.Scripts.Model.Reward;
using Assets.Scripts.Service.Ad.Enums;
using Assets.Scripts.Service.Ad.Interfaces;
using Assets.Scripts.Service.BackEnd;
using Assets.Scripts.Service.InHouse;
using Assets.Scripts.Service.NetConnection;
using Assets.Scripts.Service.Share;
using Assets.Scripts.Service.Social;
using Assets.Scripts.Service.Tracking;
using Assets.Scripts.View.Base;
using Assets.Scripts.View.End;
using Assets.Scripts.View.Game;
using Assets.Scripts.View.Game.Control;
using Assets.Scripts.View.Menu;
using Assets.Scripts.View.Menu.Garage;
using Assets.Scripts.View.Menu.Level;
using Assets.Scripts.View.Menu.Reward;
using Assets.Scripts.View.Panel;
using Assets.Scripts.Service.Ad;
using Assets.Scripts.Controller.Game;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;
using System;
using strange.extensions.injector.api;

namespace Assets.Scripts.Config
{
    public class MainContext : MVCSContext
    {
        //Constructor
        public MainContext(MonoBehaviour view) : base(view) { }
        public MainContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) { }

        protected override void mapBindings()
        {
            base.mapBindings();

            // Each enum value is bound on the bridge, so a GameEvent dispatched in any context is
            // relayed to the others; a value added to GameEvent is bridged without changing this
            // loop.
            foreach (var gameEvent in System.Enum.GetValues(typeof(GameEvent)))
                crossContextBridge.Bind(gameEvent);

            foreach (var screenEvent in System.Enum.GetValues(typeof(ScreenEvent)))
                crossContextBridge.Bind(screenEvent);

            // Only GameEvent, ScreenEvent and AdEvent are looped over, so the BackEndEvent
            // bindings below respond to events on this context's own dispatcher.
            foreach (var adEvent in System.Enum.GetValues(typeof(AdEvent)))
                crossContextBridge.Bind(adEvent);

            // ToSingleton with CrossContext makes one shared instance per interface, so a model
            // changed by a command in the level context is the same object the menu mediators read
            // here.
            injectionBinder.Bind<ILevelModel>().To<LevelModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IPlayerModel>().To<PlayerModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IGameModel>().To<GameModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IVehicleModel>().To<VehicleModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IScreenModel>().To<ScreenModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ISceneModel>().To<SceneModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IMessageModel>().To<MessageModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IRewardModel>().To<RewardModel>().ToSingleton().CrossContext();

            // The chained Bind maps both ITrackingService and IProjectTrackingService to one
            // ProjectTrackingService singleton, so either interface injects the same object.
            injectionBinder.Bind<ITrackingService>().Bind<IProjectTrackingService>().To<ProjectTrackingService>().ToSingleton().CrossContext();
            injectionBinder.Bind<IAdService>().To<AdService>().ToSingleton().CrossContext();
            injectionBinder.Bind<IInHouseAdService>().To<InHouseAdService>().ToSingleton().CrossContext();
            injectionBinder.Bind<IShareService>().To<NativeShareService>().ToSingleton().CrossContext();
            // AuthCommand, SaveCommand and RestartCommand all receive this same LocalSaveService
            // instance as their back end.
            injectionBinder.Bind<IBackEndService>().To<LocalSaveService>().ToSingleton().CrossContext();
            injectionBinder.Bind<ISocialService>().To<TestSocialService>().ToSingleton().CrossContext();
            injectionBinder.Bind<INetConnectionService>().To<NetConnectionService>().ToSingleton().CrossContext();


            mediationBinder.Bind<ScreenManager>().To<ScreenManagerMediator>();
            mediationBinder.Bind<AudioManager>().To<AudioManagerMediator>();


            mediationBinder.Bind<LoadingScreenView>().To<LoadingScreenMediator>();
            mediationBinder.Bind<SettingsScreenView>().To<SettingsScreenMediator>();
            mediationBinder.Bind<VolumeControlView>().To<VolumeControlMediator>();
            mediationBinder.Bind<MusicControlView>().To<MusicControlMediator>();
            mediationBinder.Bind<LanguageSelectorView>().To<LanguageSelectorMediator>();
            mediationBinder.Bind<QualitySelectorView>().To<QualitySelectorMediator>();
            mediationBinder.Bind<SelectControlScreenView>().To<SelectControlScreenMediator>();

            // ToAbstraction makes the mediator depend on the interface, so AlertPanelView and
            // RewardPanelView share AlertPanelMediator, and the three confirm-style panels share
            // ConfirmPanelMediator.
            mediationBinder.Bind<AlertPanelView>().ToAbstraction<IAlertPanelView>().To<AlertPanelMediator>();
            mediationBinder.Bind<RewardPanelView>().ToAbstraction<IAlertPanelView>().To<AlertPanelMediator>();
            mediationBinder.Bind<WatchAdPanelView>().ToAbstraction<IConfirmPanelView>().To<ConfirmPanelMediator>();
            mediationBinder.Bind<ConfirmPanelView>().ToAbstraction<IConfirmPanelView>().To<ConfirmPanelMediator>();
            mediationBinder.Bind<PurchasePanelView>().ToAbstraction<IConfirmPanelView>().To<ConfirmPanelMediator>();
            mediationBinder.Bind<RateUsPanelView>().To<RateUsPanelMediator>();
            mediationBinder.Bind<ContinuePanelView>().To<ContinuePanelMediator>();

            mediationBinder.Bind<GarageScreenView>().To<GarageScreenMediator>();
            mediationBinder.Bind<CarShopView>().To<CarShopMediator>();
            mediationBinder.Bind<LevelButtonView>().To<LevelButtonMediator>();
            mediationBinder.Bind<LevelScreenView>().To<LevelScreenMediator>();

            mediationBinder.Bind<PauseScreenView>().To<PauseScreenMediator>();
            mediationBinder.Bind<SuccessScreenView>().To<SuccessScreenMediator>();
            mediationBinder.Bind<FailScreenView>().To<FailScreenMediator>();
            mediationBinder.Bind<HudScreenView>().To<HudScreenMediator>();
            mediationBinder.Bind<BrakeView>().To<BrakeMediator>();
            mediationBinder.Bind<ThrottleView>().To<ThrottleMediator>();
            mediationBinder.Bind<ReverseView>().To<ReverseMediator>();
            mediationBinder.Bind<SteerView>().To<SteerMediator>();
            mediationBinder.Bind<AccSteerView>().To<AccSteerMediator>();


            mediationBinder.Bind<DailyRewardScreenView>().To<DailyRewardScreenMediator>();
            mediationBinder.Bind<DailyRewardButtonView>().To<DailyRewardButtonMediator>();


            mediationBinder.Bind<PhotoScreenView>().To<PhotoScreenMediator>();


            // InSequence runs these four commands in order, each starting only after the previous
            // one finishes, including any that retain themselves. Once removes the binding after
            // the first START. AuthCommand runs last, after data, shaders and items are loaded.
            commandBinder.Bind(ContextEvent.START)
                .InSequence()
                .To<LoadDataCommand>()
                .To<LoadShadersCommand>()
                .To<LoadItemsCommand>()
                .To<AuthCommand>()
                .Once();

            // These events carry startup on past AuthCommand's Login call; InitMainCommand runs on
            // DataReady, not directly on START.
            commandBinder.Bind(BackEndEvent.LoggedIn).To<LoggedInCommand>();
            commandBinder.Bind(BackEndEvent.DataReady).To<InitMainCommand>();


            /////GAME/////
            commandBinder.Bind(GameEvent.LoadCar).To<LoadCarCommand>();
            commandBinder.Bind(GameEvent.LoadLevel).To<LoadLevelCommand>();
            commandBinder.Bind(GameEvent.LoadGarage).To<LoadGarageCommand>();
            commandBinder.Bind(GameEvent.SaveGame).To<SaveCommand>();
            commandBinder.Bind(GameEvent.StartLevel).To<StartLevelCommand>();
            commandBinder.Bind(GameEvent.CheckCamera).To<CheckCameraCommand>();

            // ShowRewardedAd and AdClosed work as a pair: the first records the reward type on the
            // game model, and the second reads it when the ad closes to pay out.
            commandBinder.Bind(AdEvent.ShowRewardedAd).To<ShowRewardedAdCommand>();
            commandBinder.Bind(AdEvent.AdClosed).To<AdClosedCommand>();
            // Quit opens a confirmation panel rather than quitting at once; Restart resets the
            // player model and logs in again.
            commandBinder.Bind(GameEvent.Quit).To<QuitCommand>();
            commandBinder.Bind(GameEvent.Restart).To<RestartCommand>();

            // Requests 30 frames per second; it is set while bindings are mapped, so it applies
            // from context startup.
            Application.targetFrameRate = 30;
        }
    }
}
