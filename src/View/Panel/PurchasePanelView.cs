/*
 * The confirm panel that asks before a purchase.
 */
namespace Assets.Scripts.View.Panel
{
    public class PurchasePanelView : ConfirmPanelView
    {
    }
}
