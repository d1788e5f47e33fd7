/*
 * Ad events: AdService dispatches AdOpening before each ad and AdClosed after it.
 */
namespace Assets.Scripts.Service.Ad.Enums
{
    public enum AdEvent
    {
        ShowRewardedAd,
        AdOpening,
        AdClosed
    }
}
