/*
 * Play phases: triggers act only in Playing, and loading a level sets NotStarted.
 */
namespace Assets.Scripts.Enum
{
    public enum GameState
    {
        NotStarted,
        Playing,
        Pause,
        Completed
    }
}
