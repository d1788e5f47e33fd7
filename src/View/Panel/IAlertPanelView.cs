/*
 * Sets what panel mediators may write to a panel: write-only texts and an icon, plus the
 * dispatcher carrying Confirm and Cancel.
 */
using strange.extensions.dispatcher.eventdispatcher.api;

namespace Assets.Scripts.View.Panel
{
    public enum PanelEvent
    {
        Confirm,
        Cancel
    }

    public interface IAlertPanelView
    {
        IEventDispatcher dispatcher { get; }
        string Icon { set; }
        string Title { set; }
        string Description { set; }
        string ButtonLabel { set; }
    }
}
