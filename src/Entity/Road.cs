/*
 * A piece of road, numbered by Index: the car entering it makes it the last piece reached.
 */
namespace Assets.Scripts.Entity
{
    public class Road : PlayerTriggerView
    {
        public int Index;
    }
}
