namespace Assets.Scripts.Event
{
    public enum SuccessScreenEvent
    {
        Retry,
        MainMenu,
        Share,
        Completed,
        PlaySoundSuccess,
        PlaySoundFail
    }
}
