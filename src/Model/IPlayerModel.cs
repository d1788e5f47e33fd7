/*
 * The player's saved state: coins, progress, the selected car, settings, results, vehicles and
 * daily reward data. RouteCameraMediator matches LastLevelIndex against each LevelButtonView's
 * Index to place the map camera, and RewardData has the RewardUserData type where RewardModel
 * keeps its dates.
 */
using System.Collections.Generic;
using Assets.Scripts.Model.Reward;
using Assets.Scripts.Model.Vo;

namespace Assets.Scripts.Model
{
    public interface IPlayerModel
    {
        int Coin { get; set; }
        int LastLevelIndex { get; set; }
        int SelectedCarId { get; set; }
        int FailCount { get; set; }
        SettingsVo Settings { get; set; }
        List<LevelResultVo> Results { get; set; }
        Dictionary<int, VehicleStateVo> VehicleMap { get; set; }
        RewardUserData RewardData { get; set; }
        bool HasCash(int amount);
        bool CashOut(int amount);
        bool CashIn(int amount);
        void AddVehicle(VehicleStateVo status);
        VehicleStateVo GetVehicleById(int id);
        void AddResult(LevelResultVo newResult);
        void Reset();
    }
}
