/*
 * Settings saved with the player: control type, language code, volume and music levels, quality
 * index, rate-us flag and camera mode.
 */
using System;
using Assets.Scripts.Enum;

namespace Assets.Scripts.Model.Vo
{
    [Serializable]
    public class SettingsVo
    {
        public ControlType ControllerType { get; set; }
        public string Language { get; set; }
        public float Volume { get; set; }
        public float Music { get; set; }
        public int Quality { get; set; }
        public bool ShowRateUs { get; set; }
        public CameraMode CameraMode { get; set; }
    }
}
