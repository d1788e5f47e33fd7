/*
 * Keeps the index of the last road piece the car reached.
 */
namespace Assets.Scripts.Entity
{
    public class RoadMediator : PlayerTriggerMediator
    {
        [Inject]
        public Road view { get; set; }

        protected override PlayerTriggerView TriggerView { get { return view; } }

        protected override void OnEntered()
        {
            gameModel.LastRoadPieceIndex = view.Index;
        }
    }
}
