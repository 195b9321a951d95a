/*
 * Wraps the arena endpoints, with each method sending one request through the global web API
 * requester and returning its typed response as an observable. Lookups without parameters use GET.
 * Calls that carry a player ID or deck IDs wrap them in a small request object and use POST, and
 * the two reset calls POST with no request object. None of these methods read or fill the list
 * cached by PlayerDataRepository.
 */
using System;
using Elsavio.Core.WebApi.Response.Arena;
using Elsavio.Core.WebApi.Response;
using Elsavio.Datas.Request;
using UniRx;
using Elsavio.Core.Game.Arena;
using Elsavio;


namespace Elsavio.Repositories.Server
{
    public class PlayerArenaRepository : PlayerDataRepository<Elsavio.Core.WebApi.Response.Arena.PlayerArena>
    {
        /// <summary>
        /// A parameterless overload next to the inherited Get(uint); it reads the caller's own
        /// arena status instead of searching a list.
        /// </summary>
        public IObservable<GetOwnArenaStatusResponse> Get()
        {
            return GlobalContainer.WebApiRequester.Get<GetOwnArenaStatusResponse>("Arena/GetOwnArenaStatus", true);
        }

        /// <summary>
        /// Wraps the target ID in PlayerArenaOtherPlayerRequest so that another player's status
        /// comes back by POST.
        /// </summary>
        public IObservable<GetHumanArenaStatusResponse> GetOther(uint playerId)
        {
            var request = new PlayerArenaOtherPlayerRequest(){ PlayerID = playerId };
            return GlobalContainer.WebApiRequester.Post<PlayerArenaOtherPlayerRequest, GetHumanArenaStatusResponse>("Arena/GetHumanArenaStatus", request, true);
        }

        public IObservable<GetOpponentCandidatesResponse> GetRandomPlayers()
        {
            return GlobalContainer.WebApiRequester.Get<GetOpponentCandidatesResponse>("Arena/GetOpponentCandidates", true);
        }

        /// <summary>
        /// Sends the given character IDs as the new deck; the array is passed unchanged, including
        /// its order and any repeated IDs.
        /// </summary>
        public IObservable<ChangeDeckResponse> ChangeDeck(uint[] playerCharacterIds)
        {
            var request = new PlayerArenaChangeDeckRequest(){ PlayerCharacterIDs = playerCharacterIds };
            return GlobalContainer.WebApiRequester.Post<PlayerArenaChangeDeckRequest, ChangeDeckResponse>("Arena/ChangeDeck", request, true);
        }
        public IObservable<GetRankingResponse> GetRanking()
        {
            return GlobalContainer.WebApiRequester.Get<GetRankingResponse>("Arena/GetRanking", true);
        }
        public IObservable<GetHistoriesResponse> GetHistory()
        {
            return GlobalContainer.WebApiRequester.Get<GetHistoriesResponse>("Arena/GetHistories", true);
        }
        /// <summary>
        /// POST with no request object; only the response type is given.
        /// </summary>
        public IObservable<ResetCoolTimeResponse> ResetCooltime()
        {
            return GlobalContainer.WebApiRequester.Post<ResetCoolTimeResponse>("Arena/ResetCoolTime", true);
        }
        public IObservable<ResetBattleNumResponse> ResetPlayNum()
        {
            return GlobalContainer.WebApiRequester.Post<ResetBattleNumResponse>("Arena/ResetBattleNum", true);
        }
    }
}
