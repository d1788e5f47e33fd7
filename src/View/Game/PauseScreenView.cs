/*
 * Turns pause menu button clicks into PauseScreenEvents on the view's own dispatcher, where
 * PauseScreenMediator handles them. The methods are public so UI buttons can call them.
 */
using Assets.Scripts.Event;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Game
{
    public class PauseScreenView : EventView
    {
        public void OnResumeClick()
        {
            dispatcher.Dispatch(PauseScreenEvent.Resume);
        }

        public void OnRetryClick()
        {
            dispatcher.Dispatch(PauseScreenEvent.Retry);
        }

        public void OnSettingsClick()
        {
            dispatcher.Dispatch(PauseScreenEvent.Settings);
        }

        public void OnExtraSettingsClick()
        {
            dispatcher.Dispatch(PauseScreenEvent.ExtraSettings);
        }

        /// <summary>
        /// Dispatches MainMenu, which PauseScreenMediator handles by loading the garage.
        /// </summary>
        public void OnMenuMenuClick()
        {
            dispatcher.Dispatch(PauseScreenEvent.MainMenu);
        }
    }
}
