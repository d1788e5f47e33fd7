/*
 * Success screen events: navigation choices, sharing, completion and two result sounds.
 */
namespace Assets.Scripts.Event
{
    public enum SuccessScreenEvent
    {
        Retry,
        NextLevel,
        MainMenu,
        Share,
        Completed,
        PlaySoundSuccess,
        PlaySoundFail
    }
}
