/*
 * An alert panel with a second button that cancels: its click becomes Cancel.
 */
using UnityEngine.UI;

namespace Assets.Scripts.View.Panel
{
    public class ConfirmPanelView : AlertPanelView, IConfirmPanelView
    {
        public Text CancelLabel;

        public string CancelButtonLabel
        {
            set { CancelLabel.text = value; }
        }

        public void OnCancelClick()
        {
            dispatcher.Dispatch(PanelEvent.Cancel);
        }
    }
}
