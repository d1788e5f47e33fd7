/*
 * Daily rewards. LoadData reads the reward table (Resources/Data/RewardData: day, coin) into
 * Data.List. RecordSession counts the days played in a row: the day after the last session adds
 * one, a longer gap starts again at one. A reward is due once a day; the reward of a streak past
 * the end of the table is the table's last one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Model.Reward
{
    public class RewardModel : IRewardModel
    {
        public RewardUserData UserData { get; set; }
        public RewardData Data { get; private set; }

        private static string Today { get { return DateTime.Now.ToString("yyyy-MM-dd"); } }

        public void LoadData()
        {
            Data = new RewardData { List = new List<RewardVo>() };
            var textAsset = Resources.Load("Data/RewardData") as TextAsset;
            if (textAsset == null)
            {
                return;
            }
            var lines = textAsset.text.Split('\n');
            for (var i = 1; i < lines.Length; i++)
            {
                var line = lines[i].Trim().Split(',');
                if (line[0] == string.Empty)
                {
                    continue;
                }
                Data.List.Add(new RewardVo { Day = int.Parse(line[0]), Coin = int.Parse(line[1]) });
            }
        }

        public void RecordSession()
        {
            if (UserData.LastSessionDate == Today)
            {
                return;
            }
            var yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
            UserData.DayCount = UserData.LastSessionDate == yesterday ? UserData.DayCount + 1 : 1;
            UserData.LastSessionDate = Today;
        }

        public bool RewardDue
        {
            get { return Data.List.Count > 0 && UserData.LastRewardDate != Today; }
        }

        public RewardVo CurrentReward
        {
            get { return Data.List[Math.Min(Math.Max(UserData.DayCount, 1), Data.List.Count) - 1]; }
        }

        public void Claim()
        {
            UserData.LastRewardDate = Today;
        }
    }
}
