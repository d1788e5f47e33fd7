/*
 * Alert panel mediator; filling and closing come from PanelMediator's shared logic.
 */
namespace Assets.Scripts.View.Panel
{
    public class AlertPanelMediator : PanelMediator
    {
        [Inject]
        public IAlertPanelView view { get; set; }

        protected override IAlertPanelView Panel { get { return view; } }
    }
}
