/*
 * Static wrappers for the guild endpoints over the shared WebApiRequester. Join and Request post a
 * small private body holding a guild ID, CancelRequest posts with no body, and GetRankingSummary
 * sends its ranking ID through the Get overload that takes a request object.
 */
using UniRx;
using Elsavio.Core.WebApi.Response.Guild;

namespace Elsavio.Guild
{
    /// <summary>
    /// ギルドの WebAPI: 所属ギルド、加入、加入申請とその取り消し、ランキング、ランク報酬。
    /// </summary>
    public class WebApiRequester
    {
        public static IObservable<GetResponse> GetOwn()
        {
            return GlobalContainer.WebApiRequester.Get<GetResponse>("Guild/GetOwn");
        }

        public static IObservable<JoinResponse> Join(uint guildId)
        {
            return GlobalContainer.WebApiRequester.Post<GuildIDRequest, JoinResponse>("Guild/Join", new GuildIDRequest { GuildID = guildId });
        }

        public static IObservable<HandleRequestResponse> Request(uint guildId)
        {
            return GlobalContainer.WebApiRequester.Post<GuildIDRequest, HandleRequestResponse>("Guild/Request", new GuildIDRequest { GuildID = guildId });
        }

        /// <summary>
        /// Takes no guild ID and returns the same response type as Request.
        /// </summary>
        public static IObservable<HandleRequestResponse> CancelRequest()
        {
            return GlobalContainer.WebApiRequester.Post<HandleRequestResponse>("Guild/CancelRequest");
        }

        public static IObservable<GetRankingSummaryResponse> GetRankingSummary(uint rankingId)
        {
            // Get with a body type: the ranking ID goes out with this GET, unlike GetOwn and
            // GetReward, which send none.
            return GlobalContainer.WebApiRequester.Get<RankingIDRequest, GetRankingSummaryResponse>("Guild/GetRankingSummary", new RankingIDRequest { RankingID = rankingId });
        }

        public static IObservable<GetRewardResponse> GetReward()
        {
            return GlobalContainer.WebApiRequester.Get<GetRewardResponse>("Guild/GetReward");
        }

        class GuildIDRequest { public uint GuildID { get; set; } }
        class RankingIDRequest { public uint RankingID { get; set; } }
    }
}
