/*
 * On registration, fills the loading screen's version label with the application version.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.View.Base
{
    public class LoadingScreenMediator : EventMediator
    {
        [Inject]
        public LoadingScreenView view { get; set; }

        public override void OnRegister()
        {
            view.VersionLabel.text = Application.version;
        }
    }
}
