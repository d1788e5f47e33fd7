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
    }
}
