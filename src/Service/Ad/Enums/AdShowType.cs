/*
 * Kinds of ad request. In AdService only Timer interstitials wait between shows.
 */
namespace Assets.Scripts.Service.Ad.Enums
{
    public enum AdShowType
    {
        Timer,
        Now,
        Coin,
        Cash
    }
}
