/*
 * The plane under an environment: the car falling on it fails the level with FailType.
 */
using Assets.Scripts.Enum;

namespace Assets.Scripts.Entity
{
    public class FailPlane : PlayerTriggerView
    {
        public FailType FailType = FailType.Fall;
    }
}
