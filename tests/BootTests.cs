/*
 * Boots the game from a fresh save and checks two things: that the first screen is the garage
 * showing the jeep, and that the garage's screen event reaches both analytics event lists that
 * Game.Start clears.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class BootTests
    {
        [Fact]
        public void TheStartReachesTheGarageWithTheSelectedCar()
        {
            Game.Start();

            Assert.NotNull(GameObject.Find("GarageScreen"));
            Assert.Equal("jeep", GameObject.Find("NameLabel").GetComponent<Text>().text);
            Assert.NotNull(GameObject.Find("CarPoint").transform.Find("jeep"));
        }

        [Fact]
        public void TheScreensShownAreTrackedByBothTrackers()
        {
            Game.Start();

            Assert.Contains(UnityEngine.Analytics.Analytics.Events, e => e.Name == "Screen" && (string)e.Data["name"] == "GarageScreen");
            // Firebase carries the screen name as the event's first parameter, while the Unity
            // event keys it as name.
            Assert.Contains(Firebase.Analytics.FirebaseAnalytics.Events, e => e.Name == "Screen" && e.Parameters[0].Value as string == "GarageScreen");
        }
    }
}
