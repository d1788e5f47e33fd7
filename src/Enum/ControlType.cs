/*
 * Kinds of control; the two members are declared as A and B.
 */
namespace Assets.Scripts.Enum
{
    public enum ControlType
    {
        A,
        B
    }
}
