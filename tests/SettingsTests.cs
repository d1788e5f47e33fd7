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
    }
}
