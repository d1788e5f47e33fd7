/*
 * Kinds of reward, kept in IGameModel.RewardType: cash or a checkpoint.
 */
namespace Assets.Scripts.Enum
{
    public enum RewardType
    {
        Cash,
        Checkpoint
    }
}
