/*
 * Keeps the chosen control type, saves it and closes, showing the settings again (a screen change
 * would leave Back between the two); the HUD shows the controls of that type.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Base
{
    public class SelectControlScreenMediator : EventMediator
    {
        [Inject]
        public SelectControlScreenView view { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            view.dispatcher.AddListener(SelectControlScreenEvent.Select, OnSelect);
            view.dispatcher.AddListener(SelectControlScreenEvent.Back, OnBack);
        }

        private void OnSelect(IEvent payload)
        {
            playerModel.Settings.ControllerType = (ControlType)payload.data;
            OnBack();
        }

        private void OnBack()
        {
            dispatcher.Dispatch(GameEvent.SaveGame);
            Destroy(gameObject);
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(SelectControlScreenEvent.Select, OnSelect);
            view.dispatcher.RemoveListener(SelectControlScreenEvent.Back, OnBack);
        }
    }
}
