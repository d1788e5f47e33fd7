/*
 * Puts the current vehicle into the scene. If the vehicle model's BundleMap does not yet hold the
 * vehicle's asset bundle, a coroutine on the context view downloads it through the cache and
 * stores it there, with its materials' shaders rebound. CreateCar then instantiates the vehicle
 * prefab under the transform given in the event and replaces the previous vehicle. It sets
 * CarLoaded and dispatches StartLevel, CarLoaded and HideLoader. Retain keeps the command alive
 * across the coroutine, and Release in CreateCar ends it.
 */
using System.Collections;
using AssetBundles;
using Assets.Scripts.Config;
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.Networking;

namespace Assets.Scripts.Controller.Load
{
    public class LoadCarCommand : EventCommand
    {
        private AssetBundle _assetBundle;
        private string _bundleName;
        private Transform _parent;
        /// <summary>
        /// Static, so the flag is shared by every instance of this command; it is set when a
        /// download starts and cleared in CreateCar or when the download fails.
        /// </summary>
        private static bool _loading;
        /// <summary>
        /// The download started last, kept so that a new load can stop it while it still runs.
        /// </summary>
        private static Coroutine _loadRoutine;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IVehicleModel vehicleModel { get; set; }

        [Inject]
        public ISceneModel sceneModel { get; set; }

        public override void Execute()
        {
            Retain();

            // The payload is read with as, so a payload that is not a Transform gives null and the
            // vehicle is later parented at scene root.
            this._parent = evt.data as Transform;
            var monoBehaviour = this.contextView.GetComponent<ContextView>();
            this._bundleName = Utility.GetAssetBundlePath(this.vehicleModel.CurrentVehicle.Name);
            // A download still running is stopped, so only the vehicle asked for last is created.
            if (_loading)
            {
                monoBehaviour.StopCoroutine(_loadRoutine);
            }
            // A bundle already in BundleMap is used straight away, so the vehicle is created
            // synchronously and no download happens.
            if (this.vehicleModel.BundleMap.ContainsKey(this._bundleName))
            {
                this.CreateCar();
            }
            else
            {
                _loadRoutine = monoBehaviour.StartCoroutine(this.LoadCarModelWithWww(this._bundleName));
                _loading = true;
            }
        }

        private IEnumerator LoadCarModelWithWww(string name)
        {
            // Cache access has to wait until Caching is ready, checked once per frame.
            while (!Caching.ready)
            {
                yield return null;
            }
            // Passing the bundle version means a cached copy is reused only while the version
            // matches; a new version downloads the bundle again.
            using (var www = WWW.LoadFromCacheOrDownload(name, GameConfig.BundleVersion))
            {
                yield return www;
                // The command is released and the flag cleared before the error is thrown inside
                // the coroutine, so OnLoadCompleted and CreateCar are not reached for this load.
                if (www.error != null)
                {
                    _loading = false;
                    Release();
                    throw new System.Exception(www.error);
                }
                this.OnLoadCompleted(www.assetBundle);
            }
        }

        /// <summary>
        /// Performs the same load through UnityWebRequest; a CRC of 0 passed to the handler means
        /// no CRC check is made.
        /// </summary>
        private IEnumerator LoadCarModelWithUwr(string name)
        {
            while (!Caching.ready)
            {
                yield return null;
            }
            var www = new UnityWebRequest(name);
            var handler = new DownloadHandlerAssetBundle(www.url, 0);
            www.downloadHandler = handler;

            yield return www.Send();
            if (www.isError)
            {
                throw new System.Exception(www.error);
            }
            OnLoadCompleted(handler.assetBundle);
        }

        private void OnLoadCompleted(AssetBundle newBundle)
        {
            // Guards against a second add for the same name, since Dictionary.Add throws on a
            // duplicate key.
            if (!vehicleModel.BundleMap.ContainsKey(_bundleName))
            {
                foreach (var mat in newBundle.LoadAllAssets<Material>())
                {
                    var shaderName = mat.shader.name;
                    // Each material gets the shader of the same name found in the running player;
                    // when none is found, the material keeps the shader from the bundle.
                    var newShader = Shader.Find(shaderName);
                    if (newShader != null)
                        mat.shader = newShader;
                }

                vehicleModel.BundleMap.Add(_bundleName, newBundle);
            }

            CreateCar();
        }

        private void CreateCar()
        {
            _assetBundle = vehicleModel.BundleMap[_bundleName];

            GameObject car = _assetBundle.LoadAsset<GameObject>(vehicleModel.CurrentVehicle.Name);
            // A bundle without a prefab of the vehicle's name leaves the current vehicle in place;
            // the loader is hidden and the command ends.
            if (car == null)
            {
                _loading = false;
                dispatcher.Dispatch(ScreenEvent.HideLoader);
                Release();
                return;
            }

            // The previous vehicle is destroyed immediately, so it is gone before the new one is
            // instantiated and stored in the model.
            Object.DestroyImmediate(vehicleModel.Vehicle);
            var vehicle = Object.Instantiate(car);
            vehicle.transform.SetParent(_parent);
            vehicle.transform.localPosition = Vector3.zero;
            vehicleModel.Vehicle = vehicle;
            sceneModel.CarLoaded = true;
            // StartLevel goes ahead only if the environment is also loaded; otherwise
            // InitEnvironmentCommand triggers it later.
            dispatcher.Dispatch(GameEvent.StartLevel);
            dispatcher.Dispatch(GameEvent.CarLoaded);
            dispatcher.Dispatch(ScreenEvent.HideLoader);

            _loading = false;
            this._parent = null;
            // Pairs with Retain in Execute and ends the command.
            Release();
        }
    }
}
