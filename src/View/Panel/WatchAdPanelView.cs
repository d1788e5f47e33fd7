/*
 * The confirm panel that offers a rewarded ad.
 */
namespace Assets.Scripts.View.Panel
{
    public class WatchAdPanelView : ConfirmPanelView
    {
    }
}
