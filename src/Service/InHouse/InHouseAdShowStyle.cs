/*
 * Two ways of picking the next ad: serial or random.
 */
namespace Assets.Scripts.Service.InHouse
{
    public enum InHouseAdShowStyle
    {
        Serial,
        Random
    }
}
