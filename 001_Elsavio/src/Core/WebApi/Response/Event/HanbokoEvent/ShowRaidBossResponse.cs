/*
 * Detail view of one raid boss: the boss itself, its log entries, a damage ranking of
 * PlayerGuildRaidBoss entries, and error flags.
 */
using Elsavio.Core.WebApi.Response.RaidBoss;

namespace Elsavio.Core.WebApi.Response.Event.HanbokoEvent
{
	public class ShowRaidBossResponse
	{
		public HanbokoEventError             Error             { get; set; }
        public RaidBoss.RaidBoss             RaidBoss          { get; set; }
		public RaidBossLog[]                 Logs              { get; set; }
		public PlayerGuildRaidBoss[]   DamageRanking     { get; set; }
	}
}
