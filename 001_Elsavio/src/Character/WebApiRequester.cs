/*
 * Static wrapper that issues a GET to "Character/List" through the shared GlobalContainer
 * requester and returns the response stream typed as ListResponse.
 */
using UniRx;
using Elsavio.Core.WebApi.Response.Character;

namespace Elsavio.Character
{
    /// <summary>
    /// キャラクターの WebAPI。
    /// </summary>
    public class WebApiRequester
    {
        /// <summary>
        /// 所持キャラクター一覧。
        /// </summary>
        public static IObservable<ListResponse> List()
        {
            return GlobalContainer.WebApiRequester.Get<ListResponse>("Character/List");
        }
    }
}
