/*
 * The daily reward's button, shown only while a reward is due; the click becomes Click.
 */
using strange.extensions.mediation.impl;

namespace Assets.Scripts.View.Menu.Reward
{
    public enum DailyRewardEvent
    {
        Click,
        Claim,
        Close
    }

    public class DailyRewardButtonView : EventView
    {
        public void OnClick()
        {
            dispatcher.Dispatch(DailyRewardEvent.Click);
        }
    }
}
