/*
 * Keeps the current and previous screen, the canvas, and the content of the panel to open next.
 */
using System;
using Assets.Scripts.Enum;
using UnityEngine;

namespace Assets.Scripts.Model
{
    /// <summary>
    /// One mutable instance that screens and panels share. Callers set its fields before
    /// dispatching a screen or panel event, so whoever handles the event reads them from here.
    /// </summary>
    public class ScreenModel : IScreenModel
    {
        public GameElement Current { get; set; }
        public GameElement Previous { get; set; }
        /// <summary>
        /// SettingsScreenMediator sets this to SelectControl before it dispatches OpenPanel.
        /// </summary>
        public PanelName PanelName { get; set; }
        public string Icon { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ButtonLabel { get; set; }
        public string CancelButtonLabel { get; set; }
        /// <summary>
        /// Stays set until ClearCallbacks runs or another assignment replaces it.
        /// </summary>
        public Action OnConfirm { get; set; }
        public bool LoadLevel { get; set; }
        public Canvas Canvas { get; set; }
        public bool HUDCounter { get; set; }
        public bool ShowSuccessAd { get; set; }
        public bool RateUsAdviced { get; set; }

        /// <summary>
        /// Nulling OnConfirm releases the delegate and whatever it captured, so a panel opened
        /// afterwards has no callback until one is set.
        /// </summary>
        public void ClearCallbacks()
        {
            OnConfirm = null;
        }
    }
}
