/*
 * Back end events: the login finished, and the player's data is ready.
 */
namespace Assets.Scripts.Event
{
    public enum BackEndEvent
    {
        LoggedIn,
        DataReady
    }
}
