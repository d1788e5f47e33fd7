/*
 * Covers the garage through its views' click handlers and the player model behind the shop's
 * mediator. The tests buy a car, reselect cars quickly while their downloads run, and are refused
 * when coins run short. They also share a screenshot from the photo screen and try to open a
 * locked level. Coins are set directly on the mediator's playerModel, since a fresh save starts
 * with none.
 */
using System.IO;
using System.Linq;
using Assets.Scripts.Event;
using Assets.Scripts.View.Menu.Garage;
using EVP;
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

            Assert.Equal("Panel: Purchase", Game.LastScreen());
            // 600 minus the truck's price leaves 100, so the truck costs 500.
            Assert.Equal("100", Game.Label("CoinLabel"));
            Assert.NotNull(GameObject.Find("CarPoint").transform.Find("truck"));
            Game.Play(1);
            // The level is built with the bought car under LevelRoot, named truck.
            Assert.Equal("truck", GameObject.FindGameObjectWithTag("LevelRoot").GetComponentInChildren<VehicleController>().name);
        }

        [Fact]
        public void ACarChosenAgainWhileItsDownloadRunsIsPutInOnce()
        {
            Game.Start();
            Object.FindObjectsOfType<CarShopMediator>().Single().playerModel.Coin = 600;
            Host.Run("click CarShopView OnNextClick");
            Host.Run("click CarShopView OnBuyClick");
            Host.Run("click PurchasePanelView OnConfirmClick");
            // After a new start only the truck's bundle is loaded.
            Game.Start(keepSave: true);
            var loads = 0;
            // Counts each CarLoaded event the shop's dispatcher sends from here on.
            Object.FindObjectsOfType<CarShopMediator>().Single().dispatcher.AddListener(GameEvent.CarLoaded, () => loads++);

            // Jeep, truck, then jeep again in one frame: the jeep's first download gives way to the second.
            var shop = Object.FindObjectsOfType<CarShopView>().Single();
            shop.OnPreviousClick();
            shop.OnSelectClick();
            shop.OnNextClick();
            shop.OnSelectClick();
            shop.OnPreviousClick();
            shop.OnSelectClick();
            Host.Wait(1f);

            // Three selections give two loads, and the jeep ends up at CarPoint only once.
            Assert.Equal(2, loads);
            Assert.NotNull(GameObject.Find("CarPoint").transform.Find("jeep"));
        }

        [Fact]
        public void TooFewCoinsOpenAnAlertInsteadOfBuying()
        {
            Game.Start();
            Host.Run("click CarShopView OnNextClick");
            Host.Run("click CarShopView OnBuyClick");

            // With no coins the buy opens an alert and no purchase panel, and the jeep stays in
            // place.
            Assert.NotNull(GameObject.Find("AlertPanel"));
            Assert.Equal("Panel: NotEnoughCoinWarning", Game.LastScreen());
            Assert.Null(GameObject.Find("PurchasePanel"));
            Assert.NotNull(GameObject.Find("CarPoint").transform.Find("jeep"));
        }

        [Fact]
        public void ThePhotoScreenSharesThePictureOfTheScreen()
        {
            Game.Start();
            Host.Run("click GarageScreenView OnPhotoClick");
            Host.Run("click PhotoScreenView OnShareClick");

            // The picture lands in the temp folder Game.Start chose for this run, and the share
            // line names it with a forward slash.
            var picture = Path.Combine(Application.persistentDataPath, "screenshot.png");
            Assert.True(File.Exists(picture));
            Assert.Contains(Debug.Log_, l => l.StartsWith("Share: ") && l.Contains("image=" + Application.persistentDataPath + "/screenshot.png"));
        }

        [Fact]
        public void ALockedLevelDoesNotOpen()
        {
            Game.Start();
            // On a fresh save level 3 is locked, so the click leaves the level screen up and no
            // LevelRoot is built.
            Game.Play(3);

            Assert.NotNull(GameObject.Find("LevelScreen"));
            Assert.Null(GameObject.FindGameObjectWithTag("LevelRoot"));
        }
    }
}
