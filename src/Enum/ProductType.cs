/*
 * Kinds of product; Checkpoint is the only member.
 */
namespace Assets.Scripts.Enum
{
    public enum ProductType
    {
        Checkpoint
    }
}
