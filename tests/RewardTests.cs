/*
 * Checks the reward paths through the command host: a watched ad paying coins, the no-network
 * alert, the daily reward, the in-house ad server's requests at start, and the interstitial limit.
 * Each test starts the game anew, then reads results back through screen labels, found objects,
 * the ad server's request list or the debug log.
 */
using System.Linq;
using Assets.Scripts.Config;
using InHouseAdServer;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RewardTests
    {
        [Fact]
        public void AWatchedAdPaysItsCoinsAndShowsTheRewardPanel()
        {
            Game.Start();
            Host.Run("online");
            Host.Run("click GarageScreenView OnFreeCoinsClick");
            Assert.Equal("Panel: WatchAd", Game.LastScreen());
            Host.Run("click WatchAdPanelView OnConfirmClick");

            Assert.Equal("Panel: Reward", Game.LastScreen());
            Assert.Equal("150", Game.Label("CoinLabel"));
            Assert.Equal("150", Game.Label("DescriptionLabel"));
        }

        [Fact]
        public void WithNoNetworkTheAdGivesWayToTheNoConnectionAlert()
        {
            Game.Start();
            // The network goes off before the ad is confirmed and returns only after it, so the
            // confirm runs offline and the coin label must stay at zero.
            Host.Run("offline");
            Host.Run("click GarageScreenView OnSettingsClick");
            Host.Run("click SettingsScreenView OnBackClick");
            Host.Run("click GarageScreenView OnFreeCoinsClick");
            Host.Run("click WatchAdPanelView OnConfirmClick");
            Host.Run("online");

            Assert.Equal("0", Game.Label("CoinLabel"));
            Assert.Equal("No connection", Game.Label("TitleLabel"));
        }

        [Fact]
        public void TheDailyRewardIsGrantedOnceADay()
        {
            Game.Start();
            Host.Run("click DailyRewardButtonView OnClick");
            Host.Run("click DailyRewardScreenView OnClaimClick");

            Assert.Equal("100", Game.Label("CoinLabel"));
            Assert.Null(GameObject.Find("DailyRewardButton"));
        }

        [Fact]
        public void TheInHouseAdListIsReadAndTheFirstAdsImageFetched()
        {
            // Requests is cleared first so the asserts below see only what this start fetched.
            AdServer.Requests.Clear();
            Game.Start();

            Assert.Contains("/ad/" + Application.bundleIdentifier + ".xml", AdServer.Requests);
            Assert.Contains("/ad/images/ad1.png", AdServer.Requests);
            // Only the first ad's image is fetched at start; the second must not be requested yet.
            Assert.DoesNotContain("/ad/images/ad2.png", AdServer.Requests);
        }

        [Fact]
        public void AnInterstitialShowsAtMostOnceInItsDuration()
        {
            Game.Start();
            Host.Run("online");
            Game.Play(1);
            // Counts logged lines that start with the ad prefix; comparing against before ignores
            // any ads shown earlier in the run.
            int Shown() => Debug.Log_.Count(l => l.StartsWith("Ad shown: ca-app-pub"));
            var before = Shown();

            Host.Run("touch FailPlane");
            Host.Run("click FailScreenView OnRetryClick");
            Host.Wait(5f);
            Host.Run("touch FailPlane");
            // Two fails five seconds apart give a single show, because the second falls inside the
            // interstitial duration.
            Assert.Equal(before + 1, Shown());

            // Waiting out the whole duration lets the next fail show a second ad.
            Host.Wait(GameConfig.InterstitialAdDuration);
            Host.Run("click FailScreenView OnRetryClick");
            Host.Wait(5f);
            Host.Run("touch FailPlane");
            Assert.Equal(before + 2, Shown());
        }
    }
}
