/*
 * Exercises the settings screen and related garage actions through the command host: switching
 * language, the quit confirmation, restarting progress, audio, quality and control options, and
 * the audio manager's handling of a refused purchase. Changes are made in one run, then
 * Game.Start(true) is called and the same values must come back, read from labels, engine settings
 * or the state of mediators and views.
 */
using System.Linq;
using Assets.Scripts.Config;
using Assets.Scripts.Enum;
using Assets.Scripts.Manager;
using Assets.Scripts.View.Base;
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
            // The localization manager must already serve the new language: German text if the
            // selector landed on de, English otherwise.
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
            // Coins are set straight on the shop mediator's player model so the purchase below can
            // go through.
            Object.FindObjectsOfType<CarShopMediator>().Single().playerModel.Coin = 600;
            Host.Run("click CarShopView OnNextClick");
            Host.Run("click CarShopView OnBuyClick");
            Host.Run("click PurchasePanelView OnConfirmClick");
            Host.Run("click GarageScreenView OnSettingsClick");
            Host.Run("click SettingsScreenView OnBackClick");
            Host.Run("click GarageScreenView OnSettingsClick");
            // Restart must bring back the garage with the initial coin amount and the jeep on the
            // car point, undoing the purchase made above.
            Host.Run("click SettingsScreenView OnRestartClick");

            Assert.NotNull(GameObject.Find("GarageScreen"));
            Assert.Equal(GameConfig.InitCoinAmount.ToString(), Game.Label("CoinLabel"));
            Assert.NotNull(GameObject.Find("CarPoint").transform.Find("jeep"));
        }

        [Fact]
        public void VolumeMusicQualityAndControlTypeTakeEffectAtOnceAndAreKeptForTheNextStart()
        {
            Game.Start();
            Host.Run("click GarageScreenView OnSettingsClick");
            Host.Run("click VolumeControlView OnValueChanged 0.3");
            Host.Run("click MusicControlView OnValueChanged 0");
            Host.Run("click QualitySelectorView OnNextClick");
            Host.Run("click SettingsScreenView OnControlsClick");
            Assert.Equal("Panel: SelectControl", Game.LastScreen());
            Host.Run("click SelectControlScreenView OnTypeBClick");
            // Volume and quality reach the engine as soon as they are chosen, before leaving the
            // screen.
            Assert.Equal(0.3f, AudioListener.volume);
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Host.Run("click SettingsScreenView OnBackClick");
            Assert.NotNull(GameObject.Find("GarageScreen"));

            // A new process starts with the engine's own volume and quality.
            AudioListener.volume = 1f;
            QualitySettings.SetQualityLevel(1, true);
            Game.Start(true);
            // The values chosen earlier must be applied again at start, replacing the engine
            // defaults just set.
            Assert.Equal(0.3f, AudioListener.volume);
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Host.Run("click GarageScreenView OnSettingsClick");
            // Music was set to zero, so the slider must come back at zero.
            Assert.Equal(0f, Object.FindObjectsOfType<MusicControlView>().Single().Slider.value);
            // The chosen control type is checked on the player model held by the music control
            // mediator.
            Assert.Equal(ControlType.B, Object.FindObjectsOfType<MusicControlMediator>().Single().playerModel.Settings.ControllerType);
        }

        [Fact]
        public void ARefusedPurchasePlaysItsSoundAndASoundPastTheSourcesIsSkipped()
        {
            Game.Start();
            var manager = Object.FindObjectsOfType<AudioManager>().Single();
            Host.Run("click CarShopView OnNextClick");
            Host.Run("click CarShopView OnBuyClick");
            // The clip type doubles as an index into sourceList, so the refused buy must set the
            // InvalidClick source playing.
            Assert.True(manager.sourceList[(int)AudioClipType.InvalidClick].isPlaying);
            Host.Run("click AlertPanelView OnConfirmClick");

            // Cutting sourceList to end just before InvalidClick leaves that clip with no source;
            // the next refused buy must still open its alert.
            manager.sourceList = manager.sourceList.Take((int)AudioClipType.InvalidClick).ToArray();
            Host.Run("click CarShopView OnBuyClick");
            Assert.NotNull(GameObject.Find("AlertPanel"));
        }
    }
}
