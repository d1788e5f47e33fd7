/*
 * Fills a confirm panel like an alert panel, then also sets its cancel button label from the
 * screen model.
 */
namespace Assets.Scripts.View.Panel
{
    public class ConfirmPanelMediator : PanelMediator
    {
        [Inject]
        public IConfirmPanelView view { get; set; }

        protected override IAlertPanelView Panel { get { return view; } }

        public override void OnRegister()
        {
            base.OnRegister();
            view.CancelButtonLabel = screenModel.CancelButtonLabel;
        }
    }
}
