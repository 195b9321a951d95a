/*
 * Reward claim result naming the information notice and the rewards it gave.
 */
namespace Elsavio.Core.WebApi.Response.Information
{
    public class ReceiveRewardResponse
    {
		public uint         InformationID           { get; set; }
		public Possession.PossessionObject[] InformationRewards      { get; set; }
    }
}
