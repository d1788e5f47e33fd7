/*
 * Kinds of garage shop; only Car shows the car shop.
 */
namespace Assets.Scripts.View.Menu
{
    public enum ShopType
    {
        Car,
        Upgrade
    }
}
