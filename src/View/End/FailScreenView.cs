/*
 * Holds the fail screen's icon, title and panel references, and turns each button click into a
 * FailScreenEvent on its own dispatcher for FailScreenMediator.
 */
using Assets.Scripts.Event;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.View.Menu;

namespace Assets.Scripts.View.End
{
    public class FailScreenView : EventView
    {
        public Image Icon;
        public Text TitleLabel;

        public RectTransform Panel;

        /// <summary>
        /// Retry Current Level
        /// </summary>
        public void OnRetryClick()
        {
            // Dispatches with no payload; the mediator reacts only while its listeners are
            // attached, so a click during an ad does nothing.
            dispatcher.Dispatch(FailScreenEvent.Retry);
        }

        /// <summary>
        /// Load Garage
        /// </summary>
        public void OnMenuMenuClick()
        {
            dispatcher.Dispatch(FailScreenEvent.MainMenu);
        }

        /// <summary>
        /// Load Upgrade Menu
        /// </summary>
        public void OnUpgradeClick()
        {
            dispatcher.Dispatch(FailScreenEvent.Upgrade);
        }

        /// <summary>
        /// Open Settings Screen
        /// </summary>
        public void OnSettingsClick()
        {
            dispatcher.Dispatch(FailScreenEvent.Settings);
        }
    }
}
