/*
 * Implemented by RewardModel, where LoadData and UserData must be set before RewardDue or
 * CurrentReward is read.
 */
namespace Assets.Scripts.Model.Reward
{
    public interface IRewardModel
    {
        RewardUserData UserData { get; set; }
        RewardData Data { get; }
        bool RewardDue { get; }
        RewardVo CurrentReward { get; }
        void LoadData();
        void RecordSession();
        void Claim();
    }
}
