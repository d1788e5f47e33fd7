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
            Host.Run("click WatchAdPanelView OnConfirmClick");

            Assert.Equal("150", Game.Label("CoinLabel"));
            Assert.Equal("150", Game.Label("DescriptionLabel"));
        }

        [Fact]
        public void WithNoNetworkTheAdGivesWayToTheNoConnectionAlert()
        {
            Game.Start();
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
    }
}
