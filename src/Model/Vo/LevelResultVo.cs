using System;

namespace Assets.Scripts.Model.Vo
{
    /// <summary>The result of one run of a level; the best one per level is saved.</summary>
    [Serializable]
    public class LevelResultVo
    {
        public LevelResultVo(int index)
        {
            Index = index;
        }

        public int Index { get; set; }
        public float ElapsedTime { get; set; }
        public int StarCount { get; set; }
        public int RewardedCoin { get; set; }
        public int CollectedCoin { get; set; }
        public int BonusCoin { get; set; }

        public int GetTotalCoin()
        {
            return RewardedCoin + CollectedCoin + BonusCoin;
        }
    }
}
