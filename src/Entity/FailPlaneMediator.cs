/*
 * Fails the level with the plane's FailType when the car falls on it.
 */
using Assets.Scripts.Event;

namespace Assets.Scripts.Entity
{
    public class FailPlaneMediator : PlayerTriggerMediator
    {
        [Inject]
        public FailPlane view { get; set; }

        protected override PlayerTriggerView TriggerView { get { return view; } }

        protected override void OnEntered()
        {
            dispatcher.Dispatch(GameEvent.Failed, view.FailType);
        }
    }
}
