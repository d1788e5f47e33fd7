/*
 * A checkpoint: the car passing it makes it the place to continue from.
 */
namespace Assets.Scripts.Entity
{
    public class CheckPoint : PlayerTriggerView
    {
    }
}
