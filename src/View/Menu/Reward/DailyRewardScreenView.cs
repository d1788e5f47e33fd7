/*
 * The daily reward screen: the day of the streak and the coins of today's reward; claim and close
 * become DailyRewardEvents.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace Assets.Scripts.View.Menu.Reward
{
    public class DailyRewardScreenView : EventView
    {
        public Text DayLabel;
        public Text CoinLabel;

        public void OnClaimClick()
        {
            dispatcher.Dispatch(DailyRewardEvent.Claim);
        }

        public void OnCloseClick()
        {
            dispatcher.Dispatch(DailyRewardEvent.Close);
        }
    }
}
