/*
 * Error flags for the Hanboko event replies, each an independent bool.
 */
namespace Elsavio.Core.WebApi.Response.Event.HanbokoEvent
{
	public class HanbokoEventError
	{
		public bool CannotShow                { get; set; }
		public bool ShouldJoinGuild           { get; set; }
		public bool ForceRaidBossNotFound     { get; set; }
	}
}
