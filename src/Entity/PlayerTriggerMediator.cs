/*
 * Hears its trigger view's Entered while the game is being played, and leaves the rest to the
 * mediator of each kind of trigger.
 */
using Assets.Scripts.Enum;
using Assets.Scripts.Model;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.Entity
{
    public abstract class PlayerTriggerMediator : EventMediator
    {
        [Inject]
        public IGameModel gameModel { get; set; }

        protected abstract PlayerTriggerView TriggerView { get; }

        public override void OnRegister()
        {
            TriggerView.dispatcher.AddListener(PlayerTriggerEvent.Entered, OnTrigger);
        }

        public override void OnRemove()
        {
            TriggerView.dispatcher.RemoveListener(PlayerTriggerEvent.Entered, OnTrigger);
        }

        private void OnTrigger()
        {
            if (gameModel.State == GameState.Playing)
            {
                OnEntered();
            }
        }

        protected abstract void OnEntered();
    }
}
