/*
 * Summary of a raid-boss global counter event: the same ID, text key and time-window fields as
 * EventNotice, plus the number of raid bosses defeated, the guild count and when the count was
 * last taken.
 */
namespace Elsavio.Core.WebApi.Response.Event.EventRaidBossGlobalCounter
{
	public class EventRaidBossGlobalCounterSummary
	{
		public uint              EventID              { get; set; }
		public string            TextKey              { get; set; }
		public uint              OpenedAt             { get; set; }
		public uint              ClosedAt             { get; set; }
		public uint              DisappearedAt        { get; set; }
		public uint              DefeatRaidBossNum    { get; set; }
		public uint              GuildNum             { get; set; }
		public uint              LastCountedAt        { get; set; }
	}
}
