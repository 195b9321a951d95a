/*
 * Login bonus claim result: the VIP level, whether there is a VIP reward, and the possession
 * rewards.
 */
namespace Elsavio.Core.WebApi.Response.LoginBonus
{
    public class ReceiveRewardResponse
    {
        public ushort VipLevel { get; set; }
        public bool HasVipReward { get; set; }
        public Elsavio.Core.WebApi.Response.Possession.PossessionObject[] RewardPossessionObjects { get; set; }
    }
}
