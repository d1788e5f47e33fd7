namespace Assets.Scripts.Model.Reward
{
    public interface IRewardModel
    {
        RewardUserData UserData { get; set; }
        void LoadData();
        void RecordSession();
    }
}
