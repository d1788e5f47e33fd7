/*
 * The player's car: the list of car data, the current car and its spawned GameObject, asset
 * bundles keyed by string, and the camera mode; VehicleCameraController maps Follow and Top to its
 * two offsets.
 */
using System.Collections.Generic;
using Assets.Scripts.Enum;
using Assets.Scripts.Model.Vo;
using UnityEngine;

namespace Assets.Scripts.Model
{
    public interface IVehicleModel
    {
        VehicleVo CurrentVehicle { get; }
        List<VehicleVo> Vehicles { get; }
        GameObject Vehicle { get; set; }
        Dictionary<string, AssetBundle> BundleMap { get; }
        CameraMode CameraMode { get; set; }
        void LoadData(string path);
        void SetById(int id);
        void Enable();
        void Disable();
        void ResetPositions(Transform startPoint);
        void SetUpgrades(VehicleStateVo state);
        void SetCamera(CameraMode mode);
    }
}
