/*
 * Runs the startup load. It shows the loading screen, loads vehicle data and starts the network
 * check. It lets optional control tuning stored in PlayerPrefs override the GameConfig values,
 * then configures and starts the ad service. It also derives the asset bundle version from the
 * application version, starts the in-house ad service with its server URL, and loads level and
 * reward data.
 */
using System;
using Assets.Scripts.Config;
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Model.Reward;
using Assets.Scripts.Service.Ad.Interfaces;
using Assets.Scripts.Service.InHouse;
using Assets.Scripts.Service.NetConnection;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Load
{
    public class LoadDataCommand : EventCommand
    {
        [Inject]
        public IGameModel gameModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IAdService adService { get; set; }

        [Inject]
        public IInHouseAdService inHouseAdService { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IRewardModel rewardModel { get; set; }

        [Inject]
        public INetConnectionService netConnectionService { get; set; }

        public override void Execute()
        {
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.LoadingScreen);
            vehicleModel.LoadData("CarData");
            netConnectionService.Init(false);

            // Each tuning value is read only when its key exists, so missing keys leave the
            // GameConfig values as they were.
            if (PlayerPrefs.HasKey("SteerMaxAngle"))
            {
                GameConfig.SteerMaxAngle = PlayerPrefs.GetFloat("SteerMaxAngle");
            }
            if (PlayerPrefs.HasKey("TireMaxAngle"))
            {
                GameConfig.TireMaxAngle = PlayerPrefs.GetFloat("TireMaxAngle");
            }
            if (PlayerPrefs.HasKey("Sensitivity"))
            {
                GameConfig.AccelerometerSensitivity = PlayerPrefs.GetFloat("Sensitivity");
            }

            adService.InterstitialZoneId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
            // Ad settings are assigned before Init so the service starts with these counts,
            // durations and zones.
            adService.InterstitialCount = 5;
            adService.RewardAmount = GameConfig.RewardCoinAmount;
            adService.InterstitialDuration = GameConfig.InterstitialAdDuration;
            adService.RewardedDuration = GameConfig.RewardedAdDuration;
            adService.RewardedZoneId = "rewardedVideoZone";
            adService.Init();

            // The second part of the version string becomes the bundle version, e.g. "1.12.3"
            // gives 12; a version without a dot throws IndexOutOfRangeException, and a part that
            // is not a number throws FormatException.
            var versionCode = Application.version.Split('.')[1];
            // LoadCarCommand and LoadItemsCommand pass this value to the bundle cache, so a change
            // here makes bundles download again.
            GameConfig.BundleVersion = Int32.Parse(versionCode);

            inHouseAdService.Init(GameConfig.InHouseAdServerUrl);
            levelModel.LoadData("LevelData");
            rewardModel.LoadData();
        }
    }
}
