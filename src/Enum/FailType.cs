/*
 * Why a level failed; FailPlane sends Fall unless set to another value.
 */
namespace Assets.Scripts.Enum
{
    public enum FailType
    {
        Stuck,
        Fuel,
        Exploded,
        Fall
    }
}
