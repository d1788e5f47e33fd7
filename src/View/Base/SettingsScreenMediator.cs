/*
 * Back saves the settings and returns to the previous screen; Controls opens the control choice
 * over it; Restart starts the game again from nothing; Quit asks before quitting.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Base
{
    /// <summary>
    /// Turns settings-screen clicks into events on the context dispatcher. This mediator does no
    /// saving, navigation, restarting or quitting itself.
    /// </summary>
    public class SettingsScreenMediator : EventMediator
    {
        [Inject]
        public SettingsScreenView view { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        public override void OnRegister()
        {
            view.dispatcher.AddListener(SettingsScreenEvent.Back, OnBack);
            view.dispatcher.AddListener(SettingsScreenEvent.Controls, OnControls);
            view.dispatcher.AddListener(SettingsScreenEvent.Restart, OnRestart);
            view.dispatcher.AddListener(SettingsScreenEvent.Quit, OnQuit);
        }

        private void OnBack()
        {
            // Saving comes first, so the values changed by the slider and selector mediators are
            // written before the screen changes to Back.
            dispatcher.Dispatch(GameEvent.SaveGame);
            dispatcher.Dispatch(ScreenEvent.ChangeScreen, GameElement.Back);
        }

        private void OnControls()
        {
            // PanelName must be set before OpenPanel is dispatched, because the panel reads its
            // content from the shared screen model. The control screen later destroys itself,
            // leaving this screen in place.
            screenModel.PanelName = PanelName.SelectControl;
            dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.SelectControlScreen);
        }

        /// <summary>
        /// Restart and Quit only forward the request, and unlike Back they do not save first.
        /// </summary>
        private void OnRestart()
        {
            dispatcher.Dispatch(GameEvent.Restart);
        }

        private void OnQuit()
        {
            dispatcher.Dispatch(GameEvent.Quit);
        }

        /// <summary>
        /// Removes the same four listeners that OnRegister added, so the view's dispatcher stops
        /// calling into this mediator after removal.
        /// </summary>
        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(SettingsScreenEvent.Back, OnBack);
            view.dispatcher.RemoveListener(SettingsScreenEvent.Controls, OnControls);
            view.dispatcher.RemoveListener(SettingsScreenEvent.Restart, OnRestart);
            view.dispatcher.RemoveListener(SettingsScreenEvent.Quit, OnQuit);
        }
    }
}
