/*
 * Events of the HUD screen: changing camera, pausing and opening settings.
 */
namespace Assets.Scripts.Enum
{
    public enum HudScreenEvent
    {
        ChangeCamera,
        Pause,
        Settings
    }
}
