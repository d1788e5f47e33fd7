/*
 * Holds game-wide tuning values as static fields that other code reads, such as starting and
 * rewarded coin amounts, steering, camera, ad timing, pricing and countdown settings.
 */
namespace Assets.Scripts.Config
{
    public class GameConfig
    {
        public const string PlayerTag = "Player";

        /// <summary>
        /// Has no initializer, so it stays 0 unless something assigns it; AuthCommand and
        /// RestartCommand give this amount to a new player.
        /// </summary>
        public static int InitCoinAmount;
        public static int RewardCoinAmount = 150;
        public static float FuelPrice = 150f;
        public static float AccelerometerSensitivity = .7f;
        public static float SteerRestoreSpeed = .2f;
        public static float SteerMaxAngle = 120f;
        public static float TireMaxAngle = 38f;
        public static float CameraOrbitSpeed = 6f;
        public static int InterstitialAdDuration = 60;
        public static int RewardedAdDuration = 120;
        /// <summary>
        /// A double filled from a float literal; 10f converts exactly to 10.0.
        /// </summary>
        public static double StuckTime = 10f;
        public static int UpgradeAdviceAfterFailCount = 4;
        public static int ShowRateUsPanelAfterEveryLevel = 5;
        public static float PedalAngle = 30f;
        public static float PedalRotateSpeed = .4f;
        public static string InHouseAdServerUrl = "http://www.adserver.example/ad/";
        public static int CheckPointPriceMultiplier = 20;
        public static int BundleVersion = 3;
        public static float CountDownTickDuration = 1f;
    }
}
