/*
 * Result of claiming a raid boss reward, with discovery and entry rewards returned as separate
 * possession arrays.
 */
namespace Elsavio.Core.WebApi.Response.Event.HanbokoEvent
{
	public class ReceiveRaidBossRewardResponse
	{
		public HanbokoEventError                  Error             { get; set; }
		public Possession.PossessionObject[]      DiscoveryRewards { get; set; }
		public Possession.PossessionObject[]      EntryRewards     { get; set; }
	}
}
