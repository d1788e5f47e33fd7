/*
 * Shows interstitial and rewarded ads through the ad network. AdOpening is dispatched before an ad
 * and AdClosed after it. A Timer interstitial is shown only when InterstitialDuration seconds have
 * passed since the last one; Now shows it at once. A rewarded video watched to the end sets
 * CurrentRewardAmount to RewardAmount; any other ad leaves it at 0.
 */
using Assets.Scripts.Service.Ad.Enums;
using Assets.Scripts.Service.Ad.Interfaces;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using UnityEngine.Advertisements;

namespace Assets.Scripts.Service.Ad
{
    public class AdService : IAdService
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }

        public string InterstitialZoneId { get; set; }
        public string RewardedZoneId { get; set; }
        public int InterstitialCount { get; set; }
        public int RewardAmount { get; set; }
        public int InterstitialDuration { get; set; }
        public int RewardedDuration { get; set; }
        public int CurrentRewardAmount { get; private set; }

        private float? _lastInterstitialTime;

        public void Init()
        {
            Advertisement.Initialize(Application.bundleIdentifier);
        }

        public bool ShowInterstitial(AdShowType type)
        {
            if (type == AdShowType.Timer && _lastInterstitialTime.HasValue &&
                Time.realtimeSinceStartup - _lastInterstitialTime.Value < InterstitialDuration)
            {
                return false;
            }
            if (!Advertisement.IsReady(InterstitialZoneId))
            {
                return false;
            }
            _lastInterstitialTime = Time.realtimeSinceStartup;
            Show(InterstitialZoneId, 0);
            return true;
        }

        public bool ShowRewardBasedVideo(AdShowType type)
        {
            if (!Advertisement.IsReady(RewardedZoneId))
            {
                return false;
            }
            Show(RewardedZoneId, RewardAmount);
            return true;
        }

        private void Show(string zoneId, int reward)
        {
            CurrentRewardAmount = 0;
            dispatcher.Dispatch(AdEvent.AdOpening);
            Advertisement.Show(zoneId, new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result == ShowResult.Finished)
                    {
                        CurrentRewardAmount = reward;
                    }
                    dispatcher.Dispatch(AdEvent.AdClosed);
                }
            });
        }
    }
}
