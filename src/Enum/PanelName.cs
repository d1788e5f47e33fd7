/*
 * Names the message panel to show; IScreenModel keeps it in PanelName beside the panel's texts.
 */
namespace Assets.Scripts.Enum
{
    public enum PanelName
    {
        TryLaterWarning,
        NoConnectionWarning,
        QuitAppInfo,
        GameOver,
        RateUs,
        WatchAd,
        Reward,
        NotEnoughCoinWarning,
        Purchase,
        SelectControl
    }
}
