/*
 * Ad service contract. Configuration is write-only. After an ad, CurrentRewardAmount gives the
 * reward earned, which is zero unless a rewarded video finished.
 */
using Assets.Scripts.Service.Ad.Enums;

namespace Assets.Scripts.Service.Ad.Interfaces
{
    public interface IAdService
    {
        string InterstitialZoneId { set; }
        string RewardedZoneId { set; }
        int InterstitialCount { set; }
        int RewardAmount { set; }
        int InterstitialDuration { set; }
        int RewardedDuration { set; }
        int CurrentRewardAmount { get; }
        void Init();
        bool ShowInterstitial(AdShowType type);
        bool ShowRewardBasedVideo(AdShowType type);
    }
}
