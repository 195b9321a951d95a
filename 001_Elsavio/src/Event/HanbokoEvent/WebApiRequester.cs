/*
 * Wraps the three event endpoints as observables. Each method packs its ids into a private request
 * object and hands the route, that object and a true flag to GlobalContainer.WebApiRequester.
 * Index and ShowRaidBoss use Get, while ReceiveRaidBossReward uses Post. Callers receive the typed
 * response through the returned observable.
 */
using System;
using UniRx;
using Elsavio.Core.WebApi.Response.Event.HanbokoEvent;

namespace Elsavio.Event.HanbokoEvent
{
    public class WebApiRequester
    {
        public static IObservable<IndexResponse> Index(uint eventId)
        {
            return GlobalContainer.WebApiRequester.Get<IndexRequest, IndexResponse>
                ("HanbokoEvent/Index", new IndexRequest { EventID = eventId }, true);
        }

        /// <summary>
        /// forceRaidBossId is sent as ForceRaidBossID; the detail panel passes its guild raid boss
        /// id here.
        /// </summary>
        public static IObservable<ShowRaidBossResponse> ShowRaidBoss(uint eventId, uint forceRaidBossId)
        {
            return GlobalContainer.WebApiRequester.Get<ShowRaidBossRequest, ShowRaidBossResponse>
                ("HanbokoEvent/ShowRaidBoss", new ShowRaidBossRequest { EventID = eventId, ForceRaidBossID = forceRaidBossId }, true);
        }

        public static IObservable<ReceiveRaidBossRewardResponse> ReceiveRaidBossReward(uint eventId, uint forceRaidBossId)
        {
            return GlobalContainer.WebApiRequester.Post<ReceiveRaidBossRewardRequest, ReceiveRaidBossRewardResponse>
                ("HanbokoEvent/ReceiveRaidBossReward", new ReceiveRaidBossRewardRequest { EventID = eventId, ForceRaidBossID = forceRaidBossId }, true);
        }

        /// <summary>
        /// Request types are private, so callers only ever supply the raw ids.
        /// </summary>
        private class IndexRequest
        {
            public uint EventID { get; set; }
        }

        private class ShowRaidBossRequest
        {
            public uint EventID { get; set; }
            public uint ForceRaidBossID { get; set; }
        }

        private class ReceiveRaidBossRewardRequest
        {
            public uint EventID { get; set; }
            public uint ForceRaidBossID { get; set; }
        }
    }
}
