/*
 * Loads the shaders asset bundle through the bundle cache before the items that use its shaders,
 * and keeps it loaded. Retain and Release keep the start sequence waiting while it loads.
 */
using System;
using System.Collections;
using AssetBundles;
using Assets.Scripts.Config;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace Assets.Scripts.Controller.Load
{
    public class LoadShadersCommand : EventCommand
    {
        private static AssetBundle _assetBundle;

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        public override void Execute()
        {
            Retain();
            contextView.GetComponent<ContextView>().StartCoroutine(Load(Utility.GetAssetBundlePath("shaders")));
        }

        private IEnumerator Load(string name)
        {
            using (var www = WWW.LoadFromCacheOrDownload(name, GameConfig.BundleVersion))
            {
                yield return www;
                if (www.error != null)
                {
                    throw new Exception(www.error);
                }
                _assetBundle = www.assetBundle;
            }
            Release();
        }
    }
}
