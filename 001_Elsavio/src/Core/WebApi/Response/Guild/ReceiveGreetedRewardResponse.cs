/*
 * Claim result for greetings received: error flags, the reward possessions, and the statuses of
 * the players who greeted.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
	public class ReceiveGreetedRewardResponse
	{
		public GuildError          Error               				{ get; set; }
		public Possession.PossessionObject[]   GreetedRewards      { get; set; }
		public OtherPlayerStatus[] GreetingPlayers     				{ get; set; }
	}
}
