/*
 * The settings screen; its buttons become SettingsScreenEvents. The volume, music, language and
 * quality controls are views of their own on it.
 */
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Base
{
    public enum SettingsScreenEvent
    {
        Back,
        Controls,
        Restart,
        Quit
    }

    public class SettingsScreenView : EventView
    {
        public void OnBackClick()
        {
            dispatcher.Dispatch(SettingsScreenEvent.Back);
        }

        public void OnControlsClick()
        {
            dispatcher.Dispatch(SettingsScreenEvent.Controls);
        }

        public void OnRestartClick()
        {
            dispatcher.Dispatch(SettingsScreenEvent.Restart);
        }

        public void OnQuitClick()
        {
            dispatcher.Dispatch(SettingsScreenEvent.Quit);
        }
    }
}
