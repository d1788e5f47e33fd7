/*
 * Kinds of currency; Coin is the only member.
 */
namespace Assets.Scripts.Enum
{
    public enum CurrencyType
    {
        Coin
    }
}
