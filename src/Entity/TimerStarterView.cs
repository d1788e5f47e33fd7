/*
 * Starts the race timer the first time the player drives into this trigger. Colliders not tagged
 * Player are ignored, and the reached flag makes StartTime fire once per instance however often
 * the player re-enters.
 */
using Assets.Scripts.Config;
using JetBrains.Annotations;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Entity
{
    public class TimerStarterView : strange.extensions.mediation.impl.View
    {
        private bool reached;

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }
        
        [UsedImplicitly]
        void OnTriggerEnter(Collider other)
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
            dispatcher.Dispatch(Event.GameEvent.StartTime);
        }
    }
}
