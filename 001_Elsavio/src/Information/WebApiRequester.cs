/*
 * Static wrappers for the information endpoints, each returning an observable reply; Read and
 * ReceiveReward build private request objects before posting, while List uses a plain Get.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Elsavio.Core.Game.Information;
using Elsavio.Core.WebApi.Response.Information;

namespace Elsavio.Information
{
    /// <summary>
    /// お知らせの WebAPI: 一覧、種類ごとの既読、報酬の受け取り。
    /// </summary>
    public class WebApiRequester
    {
        public static IObservable<ListResponse> List()
        {
            return GlobalContainer.WebApiRequester.Get<ListResponse>("Information/List");
        }

        public static IObservable<ReadResponse> Read(IEnumerable<InformationCategory> categories)
        {
            // Enum values are sent as their uint numbers, and the sequence is turned into an array
            // here, so a lazy categories argument is enumerated once, at call time; for example,
            // two categories become a two-element uint array.
            var request = new ReadRequest { Categories = categories.Select(category => (uint)category).ToArray() };
            return GlobalContainer.WebApiRequester.Post<ReadRequest, ReadResponse>("Information/Read", request);
        }

        public static IObservable<ReceiveRewardResponse> ReceiveReward(uint informationId)
        {
            var request = new ReceiveRewardRequest { InformationID = informationId };
            return GlobalContainer.WebApiRequester.Post<ReceiveRewardRequest, ReceiveRewardResponse>("Information/ReceiveReward", request);
        }

        class ReadRequest
        {
            public uint[] Categories { get; set; }
        }

        class ReceiveRewardRequest
        {
            public uint InformationID { get; set; }
        }
    }
}
