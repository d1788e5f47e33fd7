/*
 * Offers to continue a failed level from the last checkpoint: pay coins, watch an ad, or decline.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace Assets.Scripts.View.Panel
{
    public enum ContinuePanelEvent
    {
        Pay,
        WatchAd,
        Decline
    }

    public class ContinuePanelView : EventView
    {
        public Text PriceLabel;

        public void OnPayClick()
        {
            dispatcher.Dispatch(ContinuePanelEvent.Pay);
        }

        public void OnWatchAdClick()
        {
            dispatcher.Dispatch(ContinuePanelEvent.WatchAd);
        }

        public void OnDeclineClick()
        {
            dispatcher.Dispatch(ContinuePanelEvent.Decline);
        }
    }
}
