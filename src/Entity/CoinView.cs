/*
 * A coin on the road: the car collects it by driving through.
 */
namespace Assets.Scripts.Entity
{
    public class CoinView : PlayerTriggerView
    {
    }
}
