/*
 * Marks the rate-us panel as suggested. Rating opens the store page and stops asking; later asks
 * again after the next levels. Either way the panel closes and tells the success screen.
 */
using Assets.Scripts.Event;
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.View.Panel
{
    public class RateUsPanelMediator : EventMediator
    {
        [Inject]
        public RateUsPanelView view { get; set; }

        [Inject]
        public IScreenModel screenModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        public override void OnRegister()
        {
            screenModel.RateUsAdviced = true;
            view.dispatcher.AddListener(PanelEvent.Confirm, OnRate);
            view.dispatcher.AddListener(PanelEvent.Cancel, Close);
        }

        private void OnRate()
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
            playerModel.Settings.ShowRateUs = false;
            dispatcher.Dispatch(GameEvent.SaveGame);
            Close();
        }

        private void Close()
        {
            dispatcher.Dispatch(ScreenEvent.RateUsClosed);
            Object.Destroy(gameObject);
        }

        public override void OnRemove()
        {
            view.dispatcher.RemoveListener(PanelEvent.Confirm, OnRate);
            view.dispatcher.RemoveListener(PanelEvent.Cancel, Close);
        }
    }
}
