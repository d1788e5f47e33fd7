/*
 * Event names for a route line; AnimationEnd marks its animation finishing.
 */
namespace Assets.Scripts.Entity
{
    public enum RouteLineViewEvent
    {
        AnimationEnd
    }
}
