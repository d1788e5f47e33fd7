/*
 * Fills a panel from the screen model. Confirm closes the panel and then runs the screen model's
 * OnConfirm, if any; Cancel only closes it.
 */
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.View.Panel
{
    public abstract class PanelMediator : EventMediator
    {
        [Inject]
        public IScreenModel screenModel { get; set; }

        /// <summary>
        /// Each subclass returns its injected view here, so one mediator body serves both alert and
        /// confirm panels.
        /// </summary>
        protected abstract IAlertPanelView Panel { get; }

        public override void OnRegister()
        {
            // The fields are copied once, at registration, so the screen model must be filled
            // before OpenPanel is dispatched.
            Panel.Icon = screenModel.Icon;
            Panel.Title = screenModel.Title;
            Panel.Description = screenModel.Description;
            Panel.ButtonLabel = screenModel.ButtonLabel;
            Panel.dispatcher.AddListener(PanelEvent.Confirm, OnConfirm);
            Panel.dispatcher.AddListener(PanelEvent.Cancel, OnCancel);
        }

        private void OnConfirm()
        {
            // The callback is read before Destroy and run after it. A callback may then refill the
            // screen model or open another panel without this one in the way.
            var onConfirm = screenModel.OnConfirm;
            Object.Destroy(gameObject);
            if (onConfirm != null)
            {
                onConfirm();
            }
        }

        private void OnCancel()
        {
            Object.Destroy(gameObject);
        }

        public override void OnRemove()
        {
            // Removes both listeners from the panel's dispatcher, the same one used in OnRegister.
            Panel.dispatcher.RemoveListener(PanelEvent.Confirm, OnConfirm);
            Panel.dispatcher.RemoveListener(PanelEvent.Cancel, OnCancel);
        }
    }
}
