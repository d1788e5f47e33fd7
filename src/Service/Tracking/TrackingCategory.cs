/*
 * Categories of tracked events; Ad is the only one.
 */
namespace Assets.Scripts.Service.Tracking
{
    public enum TrackingCategory
    {
        Ad
    }
}
