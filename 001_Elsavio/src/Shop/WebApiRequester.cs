/*
 * Static wrappers for the shop endpoints. List is a GET call, and every other call is a POST. Buy
 * and Unlock send the same shop-and-merchandise pair, UpdateMerchandises sends only the shop ID,
 * and SellAutomatically sends no body. Each returns its typed response as an observable.
 */
using UniRx;
using Elsavio.Core.WebApi.Response.Shop;

namespace Elsavio.Shop
{
    /// <summary>
    /// ショップの WebAPI (一覧、購入、ソウル解放、商品の更新、自動売却)。
    /// </summary>
    public class WebApiRequester
    {
        public static IObservable<ListResponse> List()
        {
            return GlobalContainer.WebApiRequester.Get<ListResponse>("Shop/List");
        }

        public static IObservable<BuyResponse> Buy(uint shopId, uint merchandiseId)
        {
            // Both the shop ID and the merchandise ID are sent, because the merchandise is
            // identified within its shop.
            return GlobalContainer.WebApiRequester.Post<MerchandiseRequest, BuyResponse>("Shop/Buy", new MerchandiseRequest { ShopID = shopId, MerchandiseID = merchandiseId });
        }

        public static IObservable<UnlockResponse> Unlock(uint shopId, uint merchandiseId)
        {
            // Uses the same request shape as Buy, but posts to the unlock path.
            return GlobalContainer.WebApiRequester.Post<MerchandiseRequest, UnlockResponse>("Shop/Unlock", new MerchandiseRequest { ShopID = shopId, MerchandiseID = merchandiseId });
        }

        public static IObservable<UpdateMerchandisesResponse> UpdateMerchandises(uint shopId)
        {
            // Only the shop ID is needed to refresh that shop's merchandise.
            return GlobalContainer.WebApiRequester.Post<ShopIDRequest, UpdateMerchandisesResponse>("Shop/UpdateMerchandises", new ShopIDRequest { ShopID = shopId });
        }

        public static IObservable<SellAutomaticallyResponse> SellAutomatically()
        {
            // Uses the body-less POST overload, because there is nothing to send.
            return GlobalContainer.WebApiRequester.Post<SellAutomaticallyResponse>("Shop/SellAutomatically");
        }

        class ShopIDRequest { public uint ShopID { get; set; } }
        /// <summary>
        /// Shared by Buy and Unlock.
        /// </summary>
        class MerchandiseRequest { public uint ShopID { get; set; } public uint MerchandiseID { get; set; } }
    }
}
