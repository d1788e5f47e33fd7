/*
 * The level's finish: the car reaching it ends the level.
 */
namespace Assets.Scripts.Entity
{
    public class FinishPoint : PlayerTriggerView
    {
    }
}
