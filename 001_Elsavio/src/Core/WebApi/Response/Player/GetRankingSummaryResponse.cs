/*
 * Ranking summary payload; OwnRanking is a single PlayerRanking, while top rankers and rivals are
 * arrays of PlayerRanking.
 */
using Elsavio.Core.WebApi.Response.Ranking;

namespace Elsavio.Core.WebApi.Response.Player
{
    /// <summary>
    /// プレイヤーランキングの概要: 上位、自分の前後 (ライバル)、自分の順位 (無ければ null)。
    /// </summary>
    public class GetRankingSummaryResponse
    {
        public PlayerRanking OwnRanking { get; set; }
        public PlayerRanking[] TopRankers { get; set; }
        public PlayerRanking[] Rivals { get; set; }
    }
}
