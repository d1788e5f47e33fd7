/*
 * Loads scenes additively, one per layer: loading into a layer or clearing it unloads the scene the
 * layer held. Also keeps the load flags of the environment, car and garage.
 */
using System.Collections.Generic;
using Assets.Scripts.Enum;
using Assets.Scripts.View.Menu;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Model
{
    public class SceneModel : ISceneModel
    {
        private const string GarageScene = "Garage";
        private readonly Dictionary<SceneLayer, string> _scenes = new Dictionary<SceneLayer, string>();

        public bool EnvironmentLoaded { get; set; }
        public bool CarLoaded { get; set; }
        public bool GarageLoaded { get { return _scenes.ContainsValue(GarageScene); } }
        public ShopType GarageShopType { get; set; }
        public string LastEnvironment { get; set; }

        public void LoadScene(string name, SceneLayer layer)
        {
            Clear(layer);
            SceneManager.LoadScene(name, LoadSceneMode.Additive);
            _scenes[layer] = name;
        }

        public void Clear(SceneLayer layer)
        {
            if (_scenes.ContainsKey(layer))
            {
                SceneManager.UnloadScene(_scenes[layer]);
                _scenes.Remove(layer);
            }
        }
    }
}
