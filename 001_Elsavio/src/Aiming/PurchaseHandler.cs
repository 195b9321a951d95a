namespace Elsavio.Aiming
{
    using System;
    using UniRx;
    using UniLinq;
    using Core.Game.Purchase;
    using Core.WebApi.Response.Purchase;
    using Core.WebApi.Response.Aiming;
    using Cysanor.Extensions.Heam;
    
    public class PurchaseHandler
    {
        #pragma warning disable 414
        private readonly PurchasePlatform[] SUPPORT_PURCHASE_PLATFORMS = {
            PurchasePlatform.iOS,
            PurchasePlatform.GooglePlay
        };
        private const string PRODUCT_DISPLAY_NAME = "ジェム";
        #pragma warning restore 414
        
        private PurchasePlatform _purchasePlatform;
        
        public PurchaseHandler()
        {
#if UNITY_EDITOR
            _purchasePlatform = PurchasePlatform.GooglePlay;
#elif UNITY_IPHONE
            _purchasePlatform = PurchasePlatform.iOS;
#elif UNITY_ANDROID
            _purchasePlatform = PurchasePlatform.GooglePlay;
#endif
            LinkPurchase.PurchaseInitialize(PRODUCT_DISPLAY_NAME);
        }
        
        // 商品を読み込んでProductの配列にして返します。
        public IObservable<Product[]> LoadAndBuildProducts()
        {
            return Purchase.WebApiRequester.List(_purchasePlatform)
                .Do(response => {
                    if(response.Error != null) {
                        if(response.Error.IsNotOpen) {
                            throw new ProductException(ProductError.IsNotOpen);
                        }
                        throw new ProductException(ProductError.OtherError);
                    }
                })
                .SelectMany(response => {
                    return _loadPlatformProductsAndBuildProducts(response.Products);
                });
        }

        // プラットフォーム上の商品を読み込んでProductの配列にして返します。
        private IObservable<Product[]> _loadPlatformProductsAndBuildProducts(Core.WebApi.Response.Purchase.Product[] gameProducts)
        {
            // ゲーム上の商品配列からプラットフォーム上の商品IDの配列を作成する
            var platformProductIds = gameProducts.ToArrayWithOptimization(gp => gp.PlatformProductID);
            // ゲーム上の商品配列からプラットフォーム上の商品IDをキーとするMapを作成する
            var platformProductIdToGameProductMap = gameProducts.ToDictionary(gp => gp.PlatformProductID);
            
            var onFetch = new Subject<Product[]>();
            // プラットフォーム上の商品情報を取得して返す
            LinkPurchase.FetchProducts(platformProductIds, (resultCode, productInfos) => {
                // プラットフォーム上の商品IDをキーとするMapを作成する
                var platformProductIdToPlatformProductMap = productInfos.ToDictionary(pi => pi.productId);
                if(resultCode == LinkErrorHandle.ResultCode.SUCCESS) {
                    if(gameProducts.Any(pi => !platformProductIdToPlatformProductMap.ContainsKey(pi.PlatformProductID))) {
                        if(SUPPORT_PURCHASE_PLATFORMS.Contains(_purchasePlatform)) {
                            onFetch.OnError(new ProductException(ProductError.PlatformProductNotFound));
                        } else {
                            onFetch.OnNext(gameProducts.ToArrayWithOptimization(gp => new Product(gp, null)));
                            onFetch.OnCompleted();
                        }
                    } else {
                        onFetch.OnNext(productInfos.ToArrayWithOptimization(pi => new Product(platformProductIdToGameProductMap[pi.productId], pi)));
                        onFetch.OnCompleted();
                    }
                } else {
                    onFetch.OnError(new ProductException(ProductError.OtherError));
                }
            });
            return onFetch.AsObservable();
        }

        // プラットフォーム上の商品を購入する。
        public IObservable<PurchaseResult> BuyProduct(Product product)
        {
            return _checkPurchaseAvailable()
                .SelectMany(_ => _preparePurchase(product.GameProductID))
                .SelectMany(gameInfo => _buyProduct(product.PlatformProductID, gameInfo))
                .Select(_ => new PurchaseResult(product))
                .Catch((PurchaseException ex) => Observable.Return(new PurchaseResult(ex.PurchaseError)))
                .Do(purchaseResult => {
                    if(purchaseResult.Error == null) {
                        GlobalContainer.AdvertisingManager.TrackPurchase(purchaseResult.Product);
                    }
                });
        }

        // 課金の購入処理を行うための事前処理を行う
        private class PrepareRequest
        {
            public uint ProductID { get; set; }
            public byte Platform { get; set; }
        }
        private IObservable<string> _preparePurchase(uint gameProductId)
        {
            return GlobalContainer.WebApiRequester.Post<PrepareRequest, PreparePurchaseResponse>("AimingLink/PreparePurchase", new PrepareRequest() {
                ProductID = gameProductId,
                Platform = (byte)_purchasePlatform,
            }, true)
            .Select(response => {
                if(response.Error != null) {
                    throw new PurchaseException(PurchaseError.PrepareError);
                }
                string gameInfo = "{\"SessionID\":\"" + response.SessionID + "\"}";
                return gameInfo;
            });
        }

        // 購入処理を行う
        private IObservable<Unit> _buyProduct(string platformProductId, string gameInfo)
        {
            var onBuy = new Subject<Unit>();
            LinkPurchase.BuyProduct(platformProductId, gameInfo, (pi, gi, resultCode) => {
                if(resultCode == LinkErrorHandle.ResultCode.SUCCESS) {
                    onBuy.OnNext(Unit.Default);
                    onBuy.OnCompleted();
                } else {
                    onBuy.OnError(new PurchaseException(PurchaseError.OtherError));
                }
            });
            return onBuy.AsObservable();
        }
        
        // 購入可能かどうかをチェック
        private IObservable<Unit> _checkPurchaseAvailable()
        {
            return _checkSettingAvailable()
                .SelectMany(checkSettingAvailableResultCode => {
                    if(checkSettingAvailableResultCode == LinkErrorHandle.ResultCode.AVAILABLE) {
                        return _checkAgeAvailable()
                            .SelectMany(checkAgeAvailableResultCode => {
                                if(checkAgeAvailableResultCode == LinkErrorHandle.ResultCode.ERROR_BIRTHDATE_NOT_REGISTERED) {
                                    return _showBirthMonthInputForm();
                                } else if(checkAgeAvailableResultCode == LinkErrorHandle.ResultCode.AVAILABLE) {
                                    return Observable.Return(Unit.Default);
                                } else {
                                    return Observable.Throw<Unit>(new PurchaseException(PurchaseError.OtherError));
                                }
                            });
                    } else {
                        return Observable.Throw<Unit>(new PurchaseException(PurchaseError.OtherError));
                    }
                });
        }
        
        // 購入可能な状態かを確認する
        private IObservable<LinkErrorHandle.ResultCode> _checkSettingAvailable()
        {
            var onCheck = new Subject<LinkErrorHandle.ResultCode>();
            LinkPurchase.CheckSettingAvailable(resultCode => {
                onCheck.OnNext(resultCode);
                onCheck.OnCompleted();
            });
            return onCheck.AsObservable();
        }

        // 年齢制限を確認する
        private IObservable<LinkErrorHandle.ResultCode> _checkAgeAvailable()
        {
            var onCheck = new Subject<LinkErrorHandle.ResultCode>();
            LinkPurchase.CheckAgeAvailable(resultCode => {
                onCheck.OnNext(resultCode);
                onCheck.OnCompleted();
            });
            return onCheck.AsObservable();
        }
        
        // 誕生日入力フォームを表示する
        private IObservable<Unit> _showBirthMonthInputForm()
        {
            var onInput = new Subject<Unit>();
            LinkPurchase.InputAge(resultCode => {
                if(resultCode == LinkErrorHandle.ResultCode.REGISTERED) {
                    onInput.OnNext(Unit.Default);
                    onInput.OnCompleted();
                } else {
                    onInput.OnError(new PurchaseException(PurchaseError.OtherError));
                }
            });
            return onInput.AsObservable();
        }

        // プラットフォーム上の商品を復元する
        public IObservable<Product[]> RestoreProducts()
        {
            var onRestore = new Subject<string[]>();
            LinkPurchase.RestoreProducts((resultCode, detail, restoreSucceededPurchases, restoreFailedPurchase) => {
                if(resultCode == LinkErrorHandle.ResultCode.RESTORE_FINISHED) {
                    onRestore.OnNext(restoreSucceededPurchases);
                    onRestore.OnCompleted();
                } else {
                    onRestore.OnCompleted();
                }
            });
            return onRestore.AsObservable()
                .SelectMany(restoreSucceededPurchases => {
                    return LoadAndBuildProducts().Select(products => {
                        var productMap = products.ToDictionary(p => p.PlatformProductID);
                        return restoreSucceededPurchases.Select(platformProductId => productMap[platformProductId]).ToArray();
                    });
                })
                .Do(products => {
                    foreach(var product in products) {
                        GlobalContainer.AdvertisingManager.TrackPurchase(product);
                    }
                });
        }
    }
}
