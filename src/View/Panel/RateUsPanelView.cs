/*
 * Asks the player to rate the game: rate becomes Confirm, later becomes Cancel.
 */
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Panel
{
    public class RateUsPanelView : EventView
    {
        public void OnRateClick()
        {
            dispatcher.Dispatch(PanelEvent.Confirm);
        }

        public void OnLaterClick()
        {
            dispatcher.Dispatch(PanelEvent.Cancel);
        }
    }
}
