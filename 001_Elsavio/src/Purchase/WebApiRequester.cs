/*
 * Wraps the purchase endpoints: a GET that lists products for a platform and a POST that submits a
 * product ID, platform and receipt for the prepare step. Each returns the reply as an observable.
 */
using System;
using System.Collections.Generic;
using UniRx;
using LitJson;
using Elsavio.Core.Game.Purchase;
using Elsavio.Core.WebApi.Response.Purchase;
using Elsavio.Core.WebApi.Response.Aiming;

namespace Elsavio.Purchase
{
    /// <summary>
    /// 課金へのWebAPIリクエスター
    /// </summary>
    public class WebApiRequester
    {
        public static IObservable<ProductListResponse> List(PurchasePlatform platform)
        {
            // The platform enum is sent as its byte value.
            var request = new ProductListRequest
                {
                    Platform = (byte) platform
                };

            return GlobalContainer.WebApiRequester.Get<ProductListRequest, ProductListResponse>("Purchase/List", request, true);
        }


        public static IObservable<PreparePurchaseResponse> PreparePurchase(
                uint productId,
                PurchasePlatform platform,
                string receipt
        )
        {
            // The receipt passes through unchanged; PurchaseManager supplies the Base64 encrypted
            // form.
            var request = new PreparePurchaseRequest
			    {
				    ProductID = productId,
				    Platform  = (byte) platform,
				    Receipt   = receipt,
			    };

		    return GlobalContainer.WebApiRequester.Post<PreparePurchaseRequest, PreparePurchaseResponse>(
			    "Purchase/PreparePurchase",
			    request,
			    true
            );
        }

        /// <summary>
        /// The request shapes are nested and private, so only this class builds them.
        /// </summary>
        class ProductListRequest
        {
            public byte Platform { get; set; }
        }

        class PreparePurchaseRequest
        {
            public uint   ProductID { get; set; }
            public byte   Platform  { get; set; }
            public string Receipt   { get; set; }
        }
    }
}
