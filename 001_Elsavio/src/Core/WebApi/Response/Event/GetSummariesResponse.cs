/*
 * Reply holding an array of raid-boss global counter summaries.
 */
namespace Elsavio.Core.WebApi.Response.Event
{
	public class GetSummariesResponse
	{
		public Event.EventRaidBossGlobalCounter.EventRaidBossGlobalCounterSummary[] EventRaidBossGlobalCounterSummaries { get; set; }
	}
}
