/*
 * Serializable container for rewards: a general list plus separate like, follow and download
 * rewards, each null until assigned.
 */
using System.Collections.Generic;
using Assets.Scripts.Service;

namespace Assets.Scripts.Model.Reward
{
    [System.Serializable]
	public class RewardData {

        public RewardData() { }

        public List<RewardVo> List { get; set; }
        public RewardVo LikeReward { get; set; }
        public RewardVo FollowReward { get; set; }
        public RewardVo DownloadReward { get; set; }
	}
}
