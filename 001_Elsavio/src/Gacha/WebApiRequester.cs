/*
 * Static wrappers for gacha endpoints; both draw calls pass false as the last argument to Post,
 * while the entry-point list uses the plain Get.
 */
using Elsavio.Core.WebApi.Request.Gacha;
using Elsavio.Core.WebApi.Response.Gacha;
using UniRx;

namespace Elsavio.Gacha
{
    /// <summary>
    /// ガチャの WebAPI。引く要求は二重に引かないよう再試行しない。
    /// </summary>
    public class WebApiRequester
    {
        public static IObservable<EntryPointListResponse> EntryPointList()
        {
            return GlobalContainer.WebApiRequester.Get<EntryPointListResponse>("Gacha/EntryPointList");
        }

        public static IObservable<LotResponse> Lot(uint entryPointId, bool free)
        {
            // The request carries the entry point ID and the free flag exactly as the caller
            // passes them.
            var request = new LotRequest { GachaEntryPointID = entryPointId, Free = free };
            return GlobalContainer.WebApiRequester.Post<LotRequest, LotResponse>("Gacha/Lot", request, false);
        }

        public static IObservable<LotResponse> LotTutorialGacha()
        {
            return GlobalContainer.WebApiRequester.Post<LotResponse>("Gacha/LotTutorialGacha", false);
        }
    }
}
