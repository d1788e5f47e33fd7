/*
 * Holds the vehicle table read from Resources/Data (rows of id,name,price after a header), the selected
 * vehicle, its scene object, the loaded asset bundles and the camera mode.
 */
using System.Collections.Generic;
using Assets.Scripts.Behaviour;
using Assets.Scripts.Enum;
using Assets.Scripts.Model.Vo;
using EVP;
using UnityEngine;

namespace Assets.Scripts.Model
{
    /// <summary>
    /// One row of the vehicle table, built by LoadData from the fields id, name and price.
    /// </summary>
    public class VehicleVo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Price { get; set; }
    }

    public class VehicleModel : IVehicleModel
    {
        /// <summary>
        /// Lookup by id for SetById, while Vehicles keeps the rows in file order. A repeated id
        /// replaces the dictionary entry but is added to the list again, and so is every row when
        /// LoadData runs twice.
        /// </summary>
        private readonly Dictionary<int, VehicleVo> _vehicles = new Dictionary<int, VehicleVo>();
        private readonly Dictionary<string, AssetBundle> _bundleMap = new Dictionary<string, AssetBundle>();

        public VehicleVo CurrentVehicle { get; private set; }
        public GameObject Vehicle { get; set; }
        public Dictionary<string, AssetBundle> BundleMap { get { return _bundleMap; } }
        public CameraMode CameraMode { get; set; }
        public VehicleStateVo Upgrades { get; private set; }
        public List<VehicleVo> Vehicles { get; } = new List<VehicleVo>();

        /// <summary>
        /// Loads Resources/Data/ plus path as text. If no TextAsset is found it returns with
        /// nothing loaded. Row 0 is skipped as the header.
        /// </summary>
        public void LoadData(string path)
        {
            var textAsset = Resources.Load("Data/" + path) as TextAsset;
            if (textAsset == null)
            {
                return;
            }
            var lines = textAsset.text.Split('\n');
            for (var i = 1; i < lines.Length; i++)
            {
                // Trim drops a trailing carriage return from Windows line endings. A blank line
                // then splits into one empty field and is skipped.
                var line = lines[i].Trim().Split(',');
                if (line[0] == string.Empty)
                {
                    continue;
                }
                // Example: the row 3,Jeep,500 gives Id 3, Name Jeep and Price 500. A non-numeric
                // id or price throws FormatException, and a row with fewer than three fields
                // throws IndexOutOfRangeException.
                var vehicle = new VehicleVo { Id = int.Parse(line[0]), Name = line[1], Price = int.Parse(line[2]) };
                _vehicles[vehicle.Id] = vehicle;
                Vehicles.Add(vehicle);
            }
        }

        public void SetById(int id)
        {
            // Throws KeyNotFoundException for an id that LoadData did not read.
            CurrentVehicle = _vehicles[id];
        }

        /// <summary>
        /// Enable and Disable need Vehicle to be set and to carry a VehicleController; otherwise
        /// the call throws.
        /// </summary>
        public void Enable()
        {
            Vehicle.GetComponent<VehicleController>().enabled = true;
        }

        public void Disable()
        {
            Vehicle.GetComponent<VehicleController>().enabled = false;
        }

        public void ResetPositions(Transform startPoint)
        {
            Vehicle.transform.position = startPoint.position;
            Vehicle.transform.eulerAngles = startPoint.eulerAngles;
        }

        public void SetUpgrades(VehicleStateVo state)
        {
            Upgrades = state;
        }

        /// <summary>
        /// The mode is stored even when there is no main camera, camera controller or vehicle. In
        /// that case only the model changes and the camera keeps its old target and mode.
        /// </summary>
        public void SetCamera(CameraMode mode)
        {
            CameraMode = mode;
            var camera = Camera.main;
            var controller = camera != null ? camera.GetComponent<VehicleCameraController>() : null;
            if (controller != null && Vehicle != null)
            {
                controller.Target = Vehicle.transform;
                controller.Mode = mode;
            }
        }
    }
}
