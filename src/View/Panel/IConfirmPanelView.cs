/*
 * Adds a write-only cancel button label to the alert panel contract.
 */
namespace Assets.Scripts.View.Panel
{
    public interface IConfirmPanelView : IAlertPanelView
    {
        string CancelButtonLabel { set; }
    }
}
