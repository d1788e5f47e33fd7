/*
 * Choices on the fail screen: retry, upgrade, main menu and settings.
 */
namespace Assets.Scripts.Event
{
    public enum FailScreenEvent
    {
        Retry,
        Upgrade,
        MainMenu,
        Settings
    }
}
