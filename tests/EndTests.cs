/*
 * Drives a level to its end through the host's touch, click, wait and network commands, then
 * checks what follows. The tests cover the success screen with its ad, share and retry, the
 * rate-us panel, the end of the last level, stars and coin payouts on replays, the fail screen's
 * buttons, and the paid or declined continue after a checkpoint. Finish, Fall and Retry wrap the
 * command sequences the tests repeat. Each test begins with Game.Start on a fresh save, so every
 * state it checks is built by the commands before it.
 */
using System.Linq;
using Assets.Scripts.Config;
using Assets.Scripts.Entity;
using Assets.Scripts.Enum;
using Assets.Scripts.View.Game;
using Assets.Scripts.View.Panel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class EndTests
    {
        /// <summary>Drives the loaded level to the finish after the given seconds, touching the given number of coins.</summary>
        private static void Finish(float seconds, int coins = 0)
        {
            // TimerStarter starts the run's clock before the wait, so seconds becomes the run
            // time; coins are touched by name as Coin1 up to CoinN. The 15 s after Finish give the
            // end sequence game time before the test looks at the screen.
            Host.Run("touch TimerStarter");
            Host.Wait(seconds);
            for (var coin = 1; coin <= coins; coin++) Host.Run("touch Coin" + coin);
            Host.Run("touch Finish");
            Host.Wait(15f);
        }

        private static void Retry()
        {
            // The 5 s wait matches the one in Game.Play after a level is chosen, so the level is
            // loaded again before the next Finish.
            Host.Run("click SuccessScreenView OnRetryClick");
            Host.Wait(5f);
        }

        private static int Stars()
        {
            // A star counts as earned when its Animation has played at least once, so unearned
            // stars are the ones that never played.
            return GameObject.Find("StarContainer").GetComponentsInChildren<Animation>().Count(a => a.PlayCount > 0);
        }

        private static void Fall(bool checkPoint = false)
        {
            // The fall only counts after TimerStarter has started the run. With checkPoint set,
            // CheckPoint1 is passed first, which LevelTests shows brings up the continue panel
            // instead of the fail screen.
            Host.Run("touch TimerStarter");
            if (checkPoint) Host.Run("touch CheckPoint1");
            Host.Run("touch FailPlane");
        }

        [Fact]
        public void TheSuccessScreenSharesAndRetriesAfterItsInterstitial()
        {
            Game.Start();
            Host.Run("online");
            // The log is cleared after boot and going online, so the single ad line asserted below
            // can only come from this level's finish.
            Debug.Log_.Clear();
            Game.Play(1);
            Finish(0f, 1);

            Assert.Single(Debug.Log_, l => l.StartsWith("Ad shown: "));
            Assert.True(GameObject.Find("RetryButton").GetComponent<Button>().interactable);
            Host.Run("click SuccessScreenView OnShareClick");
            // 51 is the 50 finish coins plus the one coin touched.
            Assert.Contains(Debug.Log_, l => l.StartsWith("Share: text=I get 51 coins on level 1. Come and beat me! http"));

            Retry();
            // Retrying resets the counter to 0 of the level's 2 coins.
            Assert.Equal("0/2", Game.Label("CollectedCoinLabel"));
            // The second finish happens offline, and the count of ad lines stays at one, so no
            // interstitial comes up without network. Retry is still usable straight away.
            Host.Run("offline");
            Finish(0f);
            Host.Run("online");
            Assert.Single(Debug.Log_, l => l.StartsWith("Ad shown: "));
            Assert.True(GameObject.Find("RetryButton").GetComponent<Button>().interactable);
        }

        [Fact]
        public void TheRateUsPanelHidesTheSuccessScreenOnceUntilItCloses()
        {
            var every = GameConfig.ShowRateUsPanelAfterEveryLevel;
            GameConfig.ShowRateUsPanelAfterEveryLevel = 1;
            try
            {
                Game.Start();
                Game.Play(1);
                Finish(0f);
                Assert.NotNull(GameObject.Find("RateUsPanel"));
                Assert.Null(GameObject.Find("SuccessScreen"));
                Host.Run("click RateUsPanelView OnLaterClick");
                Assert.Null(GameObject.Find("RateUsPanel"));
                Assert.NotNull(GameObject.Find("SuccessScreen"));

                // On the next finish the panel does not come back even with the setting at every
                // level, and the success screen's retry works at once.
                Host.Run("click SuccessScreenView OnRetryClick");
                Host.Wait(5f);
                Finish(0f);
                Assert.Null(GameObject.Find("RateUsPanel"));
                Assert.True(GameObject.Find("RetryButton").GetComponent<Button>().interactable);
            }
            finally
            {
                GameConfig.ShowRateUsPanelAfterEveryLevel = every;
            }
        }

        [Fact]
        public void FinishingTheLastLevelEndsTheGame()
        {
            Game.Start();
            Game.Play(1);
            // Levels 1 and 2 are finished here, each opening the next with no alert; after the
            // loop the player is on level 3, the last one.
            for (var level = 2; level <= 3; level++)
            {
                Finish(0f);
                Assert.NotNull(GameObject.Find("NextLevelButton"));
                Assert.Null(GameObject.Find("AlertPanel"));
                Host.Run("click SuccessScreenView OnNextLevelClick");
                Host.Wait(5f);
                Assert.NotNull(GameObject.Find("Level" + level + "Root"));
            }
            Finish(0f);

            // On the last level the next button is gone, and a confirmable alert with the like
            // icon takes its place.
            Assert.Null(GameObject.Find("NextLevelButton"));
            var alert = GameObject.Find("AlertPanel").GetComponent<AlertPanelView>();
            Assert.Equal("Congratulations!", alert.TitleLabel.text);
            Assert.Equal("You have finished every level.", alert.DescriptionLabel.text);
            Assert.Equal("likeIcon", GameObject.Find("IconImage").GetComponent<Image>().sprite.name);
            Host.Run("click AlertPanelView OnConfirmClick");
            Assert.Null(GameObject.Find("AlertPanel"));
            Assert.True(GameObject.Find("RetryButton").GetComponent<Button>().interactable);

            // The map's route line runs on to the step after the last level.
            Host.Run("click SuccessScreenView OnMenuMenuClick");
            Host.Run("click GarageScreenView OnPlayClick");
            // LevelTests shows the route step for a newly opened level appears only after this 0.5
            // s wait.
            Host.Wait(0.5f);
            Assert.NotNull(GameObject.Find("4_0"));
        }

        [Fact]
        public void StarsFollowTheTimeAndReplaysPayOnlyWhatIsNew()
        {
            Game.Start();
            Game.Play(1);
            // 35 s is under GoodTime 45, not BestTime 30: 2 stars, 50 for the first finish (tracked as first) and 1 coin.
            Finish(35f, 1);
            // The Level event's third parameter holds why the finish was paid or not: first or
            // replay.
            string Reason() => (string)Firebase.Analytics.FirebaseAnalytics.Events.Last(e => e.Name == "Level").Parameters[2].Value;
            Assert.Equal("first", Reason());
            Assert.Equal(2, Stars());
            // 51 is 50 for the first finish plus 1 coin.
            Assert.Equal("51", Game.Label("TotalCoinLabel"));

            // Fewer stars than stored: no finish coins, and the finish is tracked as a replay.
            Retry();
            // 50 s is over GoodTime 45, so 1 star, fewer than the 2 stored; the total is only the
            // 1 coin.
            Finish(50f, 1);
            Assert.Equal("replay", Reason());
            Assert.Equal(1, Stars());
            Assert.Equal("1", Game.Label("TotalCoinLabel"));

            // 3 stars beating the stored time, every coin collected: finish coins, coins and the perfect bonus.
            Retry();
            Finish(10f, 2);
            Assert.Equal(3, Stars());
            Assert.Equal("20", Game.Label("BonusLabel"));
            // 72 is 50 finish coins, 2 coins and the 20 bonus.
            Assert.Equal("72", Game.Label("TotalCoinLabel"));

            // 3 stars slower than the stored time, bonus already paid: the coins only.
            Retry();
            Finish(20f, 2);
            Assert.Equal("0", Game.Label("BonusLabel"));
            Assert.Equal("2", Game.Label("TotalCoinLabel"));
            Host.Run("click SuccessScreenView OnMenuMenuClick");
            // 126 is the sum of the four payouts: 51 + 1 + 72 + 2.
            Assert.Equal("126", Game.Label("CoinLabel"));
        }

        [Fact]
        public void TheFailScreenNamesTheFailAndLeadsToRetryUpgradeSettingsOrTheGarage()
        {
            Game.Start();
            Game.Play(1);
            Fall();
            // This title is the one shown for the FailPlane's own fail type.
            Assert.Equal("You fell off the road", Game.Label("TitleLabel"));
            Host.Run("click FailScreenView OnRetryClick");
            Host.Wait(5f);
            Assert.NotNull(GameObject.Find("HudScreen"));

            Fall();
            // Upgrade opens the garage without the car shop, while the menu button at 610 opens it
            // with the shop.
            Host.Run("click FailScreenView OnUpgradeClick");
            Assert.NotNull(GameObject.Find("GarageScreen"));
            Assert.Null(GameObject.Find("CarShop"));

            Game.Play(1);
            Fall();
            Host.Run("click FailScreenView OnMenuMenuClick");
            Assert.NotNull(GameObject.Find("CarShop"));

            Game.Play(1);
            Fall();
            Host.Run("click FailScreenView OnSettingsClick");
            Assert.NotNull(GameObject.Find("SettingsScreen"));
            Assert.Null(GameObject.Find("FailScreen"));
        }

        [Fact]
        public void NoContinueIsOfferedForAnEmptyTankOrWithoutNetwork()
        {
            Game.Start();
            Game.Play(1);
            // Setting the fail type before the fall makes this fall an empty tank; even after a
            // checkpoint, no continue is offered.
            GameObject.Find("FailPlane").GetComponent<FailPlane>().FailType = FailType.Fuel;
            Fall(true);
            Assert.Null(GameObject.Find("ContinuePanel"));
            Assert.Equal("Out of fuel", Game.Label("TitleLabel"));
            Assert.Equal("emptyTankIcon", GameObject.Find("Icon").GetComponent<Image>().sprite.name);

            Host.Run("click FailScreenView OnRetryClick");
            Host.Wait(5f);
            // An offline fall after a checkpoint goes straight to the fail screen; going online
            // again afterwards does not bring the panel back.
            Host.Run("offline");
            Fall(true);
            Host.Run("online");
            Assert.Null(GameObject.Find("ContinuePanel"));
            Assert.NotNull(GameObject.Find("FailScreen"));
        }

        [Fact]
        public void ContinuingCostsTheCheckpointPriceAndDecliningFails()
        {
            Game.Start();
            Game.Play(1);
            Host.Run("touch TimerStarter");
            // Clock: 3 s to the checkpoint, then 3 s more to the fall at about 6 s.
            Host.Wait(3f);
            Host.Run("touch CheckPoint1");
            Host.Wait(3f);
            Host.Run("touch FailPlane");
            // 50 finish coins / 1 checkpoint / 4.
            Assert.Equal("12", Game.Label("PriceLabel"));
            // The fresh save holds no coins, so paying 12 fails and the panel stays.
            Host.Run("click ContinuePanelView OnPayClick");
            Assert.NotNull(GameObject.Find("ContinuePanel"));

            Object.FindObjectsOfType<ContinuePanelMediator>().Single().playerModel.Coin = 20;
            Host.Run("click ContinuePanelView OnPayClick");
            Assert.Null(GameObject.Find("ContinuePanel"));
            // 8 is 20 minus the price 12; a 3 s countdown then starts.
            Assert.Equal("8", Game.Label("CoinLabel"));
            Assert.Equal("3", Game.Label("CounterLabel"));
            // The run time is set back to the checkpoint's, about 3 s, not the 6 s of the fall.
            Assert.InRange(Object.FindObjectsOfType<HudScreenMediator>().Single().gameModel.CurrentTime, 3f, 3.5f);

            Host.Wait(5f);
            Host.Run("touch CheckPoint1");
            Host.Run("touch FailPlane");
            // The second fall after the checkpoint offers to continue again, and declining leads
            // to the fail screen.
            Host.Run("click ContinuePanelView OnDeclineClick");
            Assert.NotNull(GameObject.Find("FailScreen"));
        }
    }
}
