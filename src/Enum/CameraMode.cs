/*
 * VehicleCameraController uses FollowOffset for Follow and TopOffset for Top.
 */
namespace Assets.Scripts.Enum
{
    public enum CameraMode
    {
        Follow,
        Top
    }
}
