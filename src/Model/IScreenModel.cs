/*
 * UI state shared by screens: the current and previous GameElement, the texts and confirm action
 * of a panel named by PanelName, and flags for level loading, ads, rate-us and the HUD counter.
 */
using System;
using Assets.Scripts.Enum;
using UnityEngine;

namespace Assets.Scripts.Model
{
    public interface IScreenModel
    {
        GameElement Current { get; set; }
        GameElement Previous { get; set; }
        PanelName PanelName { get; set; }
        string Icon { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        string ButtonLabel { get; set; }
        string CancelButtonLabel { get; set; }
        Action OnConfirm { get; set; }
        bool LoadLevel { get; set; }
        Canvas Canvas { get; set; }
        bool HUDCounter { get; set; }
        bool ShowSuccessAd { get; set; }
        bool RateUsAdviced { get; set; }
        void ClearCallbacks();
    }
}
