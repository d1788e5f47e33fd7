/*
 * Counts a collected coin in the level's result, hides the coin and tells the HUD.
 */
using Assets.Scripts.Event;

namespace Assets.Scripts.Entity
{
    public class CoinMediator : PlayerTriggerMediator
    {
        [Inject]
        public CoinView view { get; set; }

        protected override PlayerTriggerView TriggerView { get { return view; } }

        protected override void OnEntered()
        {
            gameModel.LastResult.CollectedCoin++;
            view.gameObject.SetActive(false);
            dispatcher.Dispatch(GameEvent.CoinChanged);
        }
    }
}
