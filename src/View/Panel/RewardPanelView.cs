/*
 * The alert panel that shows the coins a reward gave.
 */
namespace Assets.Scripts.View.Panel
{
    public class RewardPanelView : AlertPanelView
    {
    }
}
