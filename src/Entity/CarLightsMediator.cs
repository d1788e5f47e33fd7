/*
 * Turns the brake lights on and off with the Brake pedal's state.
 */
using Assets.Scripts.Event;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.Entity
{
    public class CarLightsMediator : EventMediator
    {
        [Inject]
        public CarLights view { get; set; }

        public override void OnRegister()
        {
            // The lights start off and stay that way until the first Brake event arrives.
            view.Brake = false;
            // This listens on the shared context dispatcher, not on the view's own, so any Brake
            // dispatch reaches every registered car's lights.
            dispatcher.AddListener(GameEvent.Brake, OnBrake);
        }

        private void OnBrake(IEvent payload)
        {
            // The Brake event's data must be a bool, or the cast throws.
            view.Brake = (bool)payload.data;
        }

        public override void OnRemove()
        {
            dispatcher.RemoveListener(GameEvent.Brake, OnBrake);
        }
    }
}
