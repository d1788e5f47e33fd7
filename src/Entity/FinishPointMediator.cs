/*
 * Ends the level with Success when the car reaches the finish.
 */
using Assets.Scripts.Event;

namespace Assets.Scripts.Entity
{
    public class FinishPointMediator : PlayerTriggerMediator
    {
        [Inject]
        public FinishPoint view { get; set; }

        protected override PlayerTriggerView TriggerView { get { return view; } }

        protected override void OnEntered()
        {
            dispatcher.Dispatch(GameEvent.Success);
        }
    }
}
