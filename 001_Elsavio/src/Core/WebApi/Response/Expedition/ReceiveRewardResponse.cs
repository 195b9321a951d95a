/*
 * Reward claim result: the player's expedition state, the reward possessions, and gold given
 * separately as a plain uint amount.
 */
namespace Elsavio.Core.WebApi.Response.Expedition
{
    public class ReceiveRewardResponse
    {
        public PlayerExpedition             PlayerExpedition { get; set; }
        public Possession.PossessionObject[] Rewards          { get; set; }
        public uint                          RewardGold       { get; set; }
    }
}
