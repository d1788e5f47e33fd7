/*
 * The player's daily reward progress, kept in the save: the last day played, how many days in a
 * row the player came back, and the last day a reward was granted (dates as yyyy-MM-dd).
 */
using System;

namespace Assets.Scripts.Model.Reward
{
    [Serializable]
    public class RewardUserData
    {
        public string LastSessionDate { get; set; }
        public int DayCount { get; set; }
        public string LastRewardDate { get; set; }
    }
}
