/*
 * Per-force, per-day tally of raid bosses defeated and cooperation points earned in the Hanboko
 * event.
 */
namespace Elsavio.Core.WebApi.Response.Event.HanbokoEvent
{
	public class HanbokoEventForceActivityResponse
	{
		public uint ForceID                   { get; set; }
		public uint Day                       { get; set; }
		public uint DefeatRaidBossNum         { get; set; }
		public uint CooperationPoint          { get; set; }
	}
}
