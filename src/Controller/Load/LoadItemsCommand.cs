/*
 * Loads the shared items asset bundle through the bundle cache, using a coroutine on the context
 * view. It swaps each material's shader for the player's shader of the same name and keeps the
 * bundle in a static field. Retain in Execute and Release after loading keep the command alive
 * while the coroutine runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using Assets.Scripts.Config;
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using Assets.Scripts.Service.Tracking;
using EVP;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.Networking;

namespace Assets.Scripts.Controller.Load
{
    public class LoadItemsCommand : EventCommand
    {
        /// <summary>
        /// Static, so the loaded bundle stays referenced after the command ends; each completed
        /// load overwrites it.
        /// </summary>
        private static AssetBundle _assetBundle;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        public override void Execute()
        {
            this.Retain();
            var monoBehaviour = this.contextView.GetComponent<ContextView>();
            var bundleName = Utility.GetAssetBundlePath("items");
            monoBehaviour.StartCoroutine(this.LoadBundleWithWww(bundleName));
        }

        private IEnumerator LoadBundleWithWww(string name)
        {
            // Cache access has to wait until Caching is ready, checked once per frame.
            while (!Caching.ready)
            {
                yield return null;
            }
            // A cached copy is reused only while GameConfig.BundleVersion matches; otherwise the
            // bundle downloads again.
            using (var www = WWW.LoadFromCacheOrDownload(name, GameConfig.BundleVersion))
            {
                yield return www;
                // The command is released before the error is thrown inside the coroutine, so the
                // start goes on and OnLoadCompleted is not reached for this load.
                if (www.error != null)
                {
                    Release();
                    throw new Exception(www.error);
                }
                this.OnLoadCompleted(www.assetBundle);
            }
        }

        /// <summary>
        /// Performs the same load through UnityWebRequest; a CRC of 0 passed to the handler means
        /// no CRC check is made.
        /// </summary>
        private IEnumerator LoadBundleWithUwr(string name)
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
                throw new Exception(www.error);
            }
            OnLoadCompleted(handler.assetBundle);
        }

        private void OnLoadCompleted(AssetBundle newBundle)
        {
            _assetBundle = newBundle;
            // Materials whose shader name has no match in the running player keep the shader they
            // came with.
            foreach (var mat in _assetBundle.LoadAllAssets<Material>())
            {
                var shaderName = mat.shader.name;
                var newShader = Shader.Find(shaderName);
                if (newShader != null)
                    mat.shader = newShader;
            }

            // Pairs with Retain in Execute and ends the command once the bundle is stored.
            Release();
        }
    }
}
