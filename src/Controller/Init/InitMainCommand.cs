/*
 * Restores saved player progress at startup. It copies each stored field from the back-end data
 * into the injected player model and sets up the reward data. It then applies the saved language
 * and quality level and selects the current level, vehicle and camera mode from the saved values.
 * Inited and then LoadGarage are dispatched at the end.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Model.Reward;
using Assets.Scripts.Model.Vo;
using Assets.Scripts.Service.BackEnd;
using SmartLocalization;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Init
{
    public class InitMainCommand : EventCommand
    {
        [Inject]
        public ISceneModel sceneModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public IRewardModel rewardModel { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public IBackEndService backEndService { get; set; }

        public override void Execute()
        {
            dispatcher.Dispatch(GameEvent.CheckCamera);

            // The local variable shadows the injected property, so the injected model is reached
            // through this. in the lines that follow.
            var playerModel = backEndService.GetData<PlayerModel>();
            this.playerModel.LastLevelIndex = playerModel.LastLevelIndex;
            this.playerModel.Coin = playerModel.Coin;
            this.playerModel.Results = playerModel.Results;
            this.playerModel.Settings = playerModel.Settings;
            this.playerModel.VehicleMap = playerModel.VehicleMap;
            this.playerModel.SelectedCarId = playerModel.SelectedCarId;
            // A save with no reward data gets a fresh RewardUserData, and the player model is
            // given the same instance, so both models read and change one object.
            rewardModel.UserData = playerModel.RewardData != null ? playerModel.RewardData : new RewardUserData();
            this.playerModel.RewardData = rewardModel.UserData;
            rewardModel.RecordSession();

            var languages = LanguageManager.Instance.GetSupportedLanguages();
            // Languages are matched on language code; if no supported language matches the saved
            // setting, the current language stays active.
            foreach (var supportedLanguage in languages)
            {
                if (supportedLanguage.languageCode == this.playerModel.Settings.Language)
                {
                    LanguageManager.Instance.ChangeLanguage(supportedLanguage);
                    break;
                }
            }
            // The Quality setting is the quality level index, and the true argument also
            // applies the changes that are costly to switch.
            QualitySettings.SetQualityLevel(this.playerModel.Settings.Quality, true);

            // Play resumes at the last level the player reached rather than at the first level.
            levelModel.CurrentLevelIndex = this.playerModel.LastLevelIndex;
            vehicleModel.SetById(this.playerModel.SelectedCarId);
            vehicleModel.CameraMode = this.playerModel.Settings.CameraMode;
            dispatcher.Dispatch(GameEvent.Inited);
            dispatcher.Dispatch(GameEvent.LoadGarage);
        }
    }
}
