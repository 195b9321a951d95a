/*
 * Main state reply for the Hanboko event, pulling in guild and raid boss types from their
 * namespaces. Raid bosses come in three separate arrays: active, escaped, and those whose rewards
 * are not yet received. Force activity is split into the player's own forces and the others, and
 * today's boost character IDs are sent apart from the full boost list.
 */
using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.WebApi.Response.RaidBoss;

namespace Elsavio.Core.WebApi.Response.Event.HanbokoEvent
{
	public class IndexResponse
	{
		public uint			    CurrentDay                { get; set; }
		public HanbokoEventError Error                     { get; set; }
		public Guild.Guild        Guild                     { get; set; }
		public RaidBoss.RaidBoss[] ActiveRaidBosses          { get; set; }
		public RaidBoss.RaidBoss[] EscapedRaidBosses         { get; set; }
		public RaidBoss.RaidBoss[] RewardUnreceivedRaidBosses{ get; set; }
		public uint               PlayerRankingID           { get; set; }
		public uint               GuildRankingID            { get; set; }
		public uint[]             TodayDailyBoostCharacterIDs { get; set; }
		public uint[]             BoostCharacterIDs         { get; set; }
		public HanbokoEventForceActivityResponse[] MyForceActivities   { get; set; }
		public HanbokoEventForceActivityResponse[] OtherForceActivities { get; set; }
		public bool IsFeverTime{ get; set; }
	}
}
