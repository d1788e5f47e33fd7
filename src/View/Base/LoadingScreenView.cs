/*
 * The screen shown while scenes and data load; it shows the game's version.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace Assets.Scripts.View.Base
{
    public class LoadingScreenView : EventView
    {
        public Text VersionLabel;
    }
}
