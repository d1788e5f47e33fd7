/*
 * Names the sound clips: cash in and out, results, warnings, invalid clicks.
 */
namespace Assets.Scripts.Enum
{
    public enum AudioClipType
    {
        CashIn,
        CashOut,
        Fail,
        Victory,
        Warning,
        InvalidClick
    }
}
