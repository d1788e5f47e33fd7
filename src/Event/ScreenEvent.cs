/*
 * UI events; ChangeScreen carries the GameElement to show, as LoadLevelCommand dispatches it.
 */
namespace Assets.Scripts.Event
{
    public enum ScreenEvent
    {
        ChangeScreen,
        OpenPanel,
        ShowLoader,
        HideLoader,
        RateUsClosed
    }
}
