/*
 * Thin wrappers over the global WebApiRequester for player endpoints. Each method builds a small
 * private request object, sends it to a fixed path, and returns the typed response as an
 * observable. The two changes use POST, and the ranking summary and other-player lookups use GET.
 */
using UniRx;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Player;
using Elsavio.Core.WebApi.Response.Players;

namespace Elsavio.Player
{
    /// <summary>
    /// プレイヤーの WebAPI (アバター・名前の変更、ランキング、他プレイヤーの詳細)。
    /// </summary>
    public class WebApiRequester
    {
        public IObservable<PlayerStatus> ChangeAvatar(uint playerCharacterId)
        {
            // POST, because this call changes the player's avatar; the response is the updated
            // player status.
            return GlobalContainer.WebApiRequester.Post<PlayerCharacterIDRequest, PlayerStatus>("Player/ChangeAvatar", new PlayerCharacterIDRequest { PlayerCharacterID = playerCharacterId });
        }

        public IObservable<ChangeNameResponse> ChangeName(string name)
        {
            return GlobalContainer.WebApiRequester.Post<NameRequest, ChangeNameResponse>("Player/ChangeName", new NameRequest { Name = name });
        }

        public IObservable<GetRankingSummaryResponse> GetRankingSummary(uint rankingId)
        {
            // The request object is passed to a GET call as well, which carries the ranking ID.
            return GlobalContainer.WebApiRequester.Get<RankingIDRequest, GetRankingSummaryResponse>("Player/GetRankingSummary", new RankingIDRequest { RankingID = rankingId });
        }

        public IObservable<GetOtherPlayerDetailResponse> GetOtherPlayerDetail(uint playerId)
        {
            return GlobalContainer.WebApiRequester.Get<PlayerIDRequest, GetOtherPlayerDetailResponse>("Player/GetOtherPlayerDetail", new PlayerIDRequest { PlayerID = playerId });
        }

        /// <summary>
        /// Private request bodies. Each one holds only the fields its endpoint takes and is used
        /// nowhere else.
        /// </summary>
        class PlayerCharacterIDRequest { public uint PlayerCharacterID { get; set; } }
        class NameRequest { public string Name { get; set; } }
        class RankingIDRequest { public uint RankingID { get; set; } }
        class PlayerIDRequest { public uint PlayerID { get; set; } }
    }
}
