using System.Linq;
using Assets.Scripts.View.Menu.Garage;
using Assets.Scripts.View.Menu.Level;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GarageTests
    {
        [Fact]
        public void BuyingACarPaysItsPriceAndShowsItInTheGarage()
        {
            Game.Start();
            Object.FindObjectsOfType<CarShopMediator>().Single().playerModel.Coin = 600;
            Host.Run("click CarShopView OnNextClick");
            Host.Run("click CarShopView OnBuyClick");
            Host.Run("click PurchasePanelView OnConfirmClick");

            Assert.Equal("100", Game.Label("CoinLabel"));
            Assert.NotNull(GameObject.Find("CarPoint").transform.Find("truck"));
        }

        [Fact]
        public void TooFewCoinsOpenAnAlertInsteadOfBuying()
        {
            Game.Start();
            Host.Run("click CarShopView OnNextClick");
            Host.Run("click CarShopView OnBuyClick");

            Assert.NotNull(GameObject.Find("AlertPanel"));
            Assert.Null(GameObject.Find("PurchasePanel"));
            Assert.NotNull(GameObject.Find("CarPoint").transform.Find("jeep"));
        }

        [Fact]
        public void ALockedLevelDoesNotOpen()
        {
            Game.Start();
            Host.Run("click GarageScreenView OnPlayClick");
            GameObject.Find("Level3").GetComponent<LevelButtonView>().OnClick();
            Host.Wait(1f);

            Assert.NotNull(GameObject.Find("LevelScreen"));
            Assert.Null(GameObject.FindGameObjectWithTag("LevelRoot"));
        }
    }
}
