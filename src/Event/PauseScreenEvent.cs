/*
 * Choices on the pause screen, including resume and two settings entries.
 */
namespace Assets.Scripts.Event
{
    public enum PauseScreenEvent
    {
        Resume,
        Retry,
        MainMenu,
        Settings,
        ExtraSettings
    }
}
