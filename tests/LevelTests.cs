/*
 * Plays level 1 through host commands and checks the HUD's coin count, keyboard throttle, the
 * finish payout, map unlocking, and the continue offered after a checkpoint. StartLevelOne brings
 * each test to a started run from a fresh save.
 */
using EVP;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelTests
    {
        private static void StartLevelOne()
        {
            Game.Start();
            Game.Play(1);
            Host.Run("touch TimerStarter");
        }

        [Fact]
        public void DrivingALevelCollectsCoinsAndTakesTheKeys()
        {
            StartLevelOne();
            Host.Run("touch Coin1");
            Host.Run("key W down");

            Assert.NotNull(GameObject.Find("HudScreen"));
            // One of the level's two coins is collected.
            Assert.Equal("1/2", Game.Label("CollectedCoinLabel"));
            Assert.Equal(1f, GameObject.FindGameObjectWithTag("Player").GetComponent<VehicleController>().throttleInput);
        }

        [Fact]
        public void FinishingALevelShowsTheStarsAndCoinsAndOpensTheNext()
        {
            StartLevelOne();
            Host.Run("touch Coin1");
            Host.Run("touch Finish");
            Host.Wait(15f);
            // The run has ended: a second finish or a fall changes nothing.
            Host.Run("touch Finish");
            Host.Run("touch FailPlane");
            Host.Wait(15f);

            // 50 for finishing, 1 collected, no perfect bonus.
            Assert.Equal("51", Game.Label("TotalCoinLabel"));
            Host.Run("click SuccessScreenView OnMenuMenuClick");
            Assert.Equal("51", Game.Label("CoinLabel"));
            Host.Run("click GarageScreenView OnPlayClick");
            // Right after the finish the map still shows level 2 locked and the route ending at
            // step 1_0; half a second later level 2 opens and the route reaches 2_0, while level 3
            // stays locked.
            Assert.True(GameObject.Find("Level2").transform.Find("Lock").gameObject.activeSelf);
            Assert.NotNull(GameObject.Find("1_0"));
            Assert.Null(GameObject.Find("2_0"));
            Host.Wait(0.5f);
            Assert.False(GameObject.Find("Level2").transform.Find("Lock").gameObject.activeSelf);
            Assert.True(GameObject.Find("Level3").transform.Find("Lock").gameObject.activeSelf);
            Assert.NotNull(GameObject.Find("2_0"));
            Assert.Null(GameObject.Find("3_0"));
        }

        [Fact]
        public void AFallAfterACheckpointOffersToContinue()
        {
            StartLevelOne();
            Host.Run("touch CheckPoint1");
            Host.Run("touch FailPlane");
            Assert.NotNull(GameObject.Find("ContinuePanel"));

            Host.Run("click ContinuePanelView OnWatchAdClick");
            // A tenth of a second after the ad the countdown reads 3; after 5 s more it has gone.
            Host.Wait(0.1f);
            Assert.Equal("3", Game.Label("CounterLabel"));

            Host.Wait(5f);
            Assert.Null(GameObject.Find("CounterLabel"));
            // A second fall without touching the checkpoint again goes straight to the fail
            // screen.
            Host.Run("touch FailPlane");
            Assert.NotNull(GameObject.Find("FailScreen"));
        }
    }
}
