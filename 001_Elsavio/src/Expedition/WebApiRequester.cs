/*
 * Static wrappers over the shared WebApiRequester for expeditions: Get reads state, Start posts a
 * StartRequest holding the chosen expedition ID, and ReceiveReward posts with no body. Each
 * returns an observable reply.
 */
using UniRx;
using Elsavio.Core.WebApi.Request.Expedition;
using Elsavio.Core.WebApi.Response.Expedition;

namespace Elsavio.Expedition
{
    /// <summary>
    /// 遠征の WebAPI (状態の取得、出発、報酬の受け取り)。
    /// </summary>
    public class WebApiRequester
    {
        public static IObservable<GetResponse> Get()
        {
            return GlobalContainer.WebApiRequester.Get<GetResponse>("Expedition/Get");
        }

        public static IObservable<StartResponse> Start(uint expeditionId)
        {
            return GlobalContainer.WebApiRequester.Post<StartRequest, StartResponse>("Expedition/Start", new StartRequest { ExpeditionID = expeditionId });
        }

        public static IObservable<ReceiveRewardResponse> ReceiveReward()
        {
            // Uses the body-less Post overload, so only the response type is given.
            return GlobalContainer.WebApiRequester.Post<ReceiveRewardResponse>("Expedition/ReceiveReward");
        }
    }
}
