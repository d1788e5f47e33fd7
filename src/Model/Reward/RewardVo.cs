/*
 * One daily reward: the day of the streak it belongs to and the coins it grants.
 */
using System;

namespace Assets.Scripts.Model.Reward
{
    [Serializable]
    public class RewardVo
    {
        public int Day { get; set; }
        public int Coin { get; set; }
    }
}
