/*
 * Asks the player to confirm quitting. It fills the shared screen model with a localized title,
 * text and button labels, sets a confirm callback and opens the confirm panel; the application
 * quits only when that callback runs.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.command.impl;
using UnityEngine;
using SmartLocalization;
using Assets.Scripts.Enum;

namespace Assets.Scripts.Controller.Base
{
    public class QuitCommand : EventCommand
    {
        [Inject]
        public IScreenModel screenModel { get; set; }

        public override void Execute()
        {
            screenModel.PanelName = PanelName.QuitAppInfo;
            screenModel.ClearCallbacks();
            // The method group becomes the confirm delegate; it is assigned after ClearCallbacks
            // so that call does not remove it.
            screenModel.OnConfirm = onConfirmCallback;
            screenModel.Icon = "errorIcon";
            screenModel.Title = LanguageManager.Instance.GetTextValue("QuitGame");
            screenModel.Description = LanguageManager.Instance.GetTextValue("Sure");
            screenModel.ButtonLabel = LanguageManager.Instance.GetTextValue("ConfirmButton");
            screenModel.CancelButtonLabel = LanguageManager.Instance.GetTextValue("CancelButton");
            dispatcher.Dispatch(ScreenEvent.OpenPanel, GameElement.ConfirmPanel);
        }

        void onConfirmCallback()
        {
            // Application.Quit has no effect when running inside the Unity editor.
            Application.Quit();
        }
    }
}
