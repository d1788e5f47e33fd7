using System.Linq;
using Assets.Scripts.Config;
using Assets.Scripts.View.Menu.Garage;
using SmartLocalization;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        [Fact]
        public void AChangedLanguageIsUsedAtOnceAndKeptForTheNextStart()
        {
            Game.Start();
            Host.Run("click GarageScreenView OnSettingsClick");
            var before = Game.Label("Label");
            Host.Run("click LanguageSelectorView OnNextClick");
            var after = Game.Label("Label");
            Host.Run("click SettingsScreenView OnBackClick");

            Assert.NotEqual(before, after);
            Assert.Equal(after == "de" ? "Abbrechen" : "Cancel", SmartLocalization.LanguageManager.Instance.GetTextValue("CancelButton"));
            Game.Start(true);
            Host.Run("click GarageScreenView OnSettingsClick");
            Assert.Equal(after, Game.Label("Label"));
        }

        [Fact]
        public void QuitAsksFirstAndCancelKeepsTheGameRunning()
        {
            Game.Start();
            Host.Run("click GarageScreenView OnSettingsClick");
            Host.Run("click SettingsScreenView OnQuitClick");
            Assert.Equal(LanguageManager.Instance.GetTextValue("QuitGame"), Game.Label("TitleLabel"));
            Assert.Equal(LanguageManager.Instance.GetTextValue("CancelButton"), Game.Label("CancelLabel"));

            Host.Run("click ConfirmPanelView OnCancelClick");
            Assert.Null(GameObject.Find("ConfirmPanel"));
            Assert.False(Application.isQuitting);
            Host.Run("click SettingsScreenView OnQuitClick");
            Host.Run("click ConfirmPanelView OnConfirmClick");
            Assert.True(Application.isQuitting);
        }

        [Fact]
        public void RestartStartsOverFromNothing()
        {
            Game.Start();
            Object.FindObjectsOfType<CarShopMediator>().Single().playerModel.Coin = 600;
            Host.Run("click GarageScreenView OnSettingsClick");
            Host.Run("click SettingsScreenView OnBackClick");
            Host.Run("click GarageScreenView OnSettingsClick");
            Host.Run("click SettingsScreenView OnRestartClick");

            Assert.NotNull(GameObject.Find("GarageScreen"));
            Assert.Equal(GameConfig.InitCoinAmount.ToString(), Game.Label("CoinLabel"));
        }
    }
}
