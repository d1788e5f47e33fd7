/*
 * Mirrors the timer starter: the first trigger entry by a collider tagged Player dispatches
 * StopTime on the context dispatcher. The reached flag ignores every later entry by this instance.
 */
using Assets.Scripts.Config;
using JetBrains.Annotations;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Entity
{
    public class TimerStopperView : strange.extensions.mediation.impl.View
    {
        private bool reached;

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }
        
        [UsedImplicitly]void OnTriggerEnter(Collider other)
        {
            if (!other.CompareTag(GameConfig.PlayerTag))
            {
                return;
            }

            if (reached)
            {
                return;
            }
            reached = true;
            dispatcher.Dispatch(Event.GameEvent.StopTime);

        }
    }
}
