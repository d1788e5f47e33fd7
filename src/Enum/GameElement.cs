/*
 * The screens and panels that ScreenEvent.ChangeScreen can name, as LoadLevelCommand does with
 * LoadingScreen. Screen members end in Screen and panel members in Panel; None and Back are
 * neither.
 */
namespace Assets.Scripts.Enum
{
    public enum GameElement
    {
        None,
        LoadingScreen,
        GarageScreen,
        LevelScreen,
        HudScreen,
        PauseScreen,
        FailScreen,
        SuccessScreen,
        SettingsScreen,
        SelectControlScreen,
        PhotoScreen,
        DailyRewardScreen,
        AlertPanel,
        RewardPanel,
        ConfirmPanel,
        WatchAdPanel,
        PurchasePanel,
        RateUsPanel,
        ContinuePanel,
        Back
    }
}
