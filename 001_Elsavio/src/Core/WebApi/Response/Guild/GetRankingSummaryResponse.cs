/*
 * Guild ranking summary made entirely of GuildRanking records: the guild's own entry, the top
 * rankers and the rivals.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
	public class GetRankingSummaryResponse
	{
		public Elsavio.Core.WebApi.Response.Ranking.GuildRanking     OwnRanking { get; set; }	
		public Elsavio.Core.WebApi.Response.Ranking.GuildRanking[]   TopRankers  { get; set; }
		public Elsavio.Core.WebApi.Response.Ranking.GuildRanking[]   Rivals      { get; set; }
	}
}
