/*
 * Keeps the checkpoint passed and the race time at that moment, to continue from there.
 */
namespace Assets.Scripts.Entity
{
    public class CheckPointMediator : PlayerTriggerMediator
    {
        [Inject]
        public CheckPoint view { get; set; }

        protected override PlayerTriggerView TriggerView { get { return view; } }

        protected override void OnEntered()
        {
            gameModel.LastCheckPoint = view.transform;
            gameModel.CheckPointTime = gameModel.CurrentTime;
        }
    }
}
