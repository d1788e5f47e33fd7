namespace Assets.Scripts.Enum
{
    public enum PanelName
    {
        TryLaterWarning,
        NoConnectionWarning,
        QuitAppInfo,
        GameOver,
        RateUs
    }
}
