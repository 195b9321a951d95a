/*
 * Runs an in-app purchase around a receipt kept in per-player local storage. Before sending, the
 * receipt is encrypted with the session ID, and it is deleted only after the prepare step replies
 * without an error. _onCompletePurchaseSubject both marks a running flow and is the stream callers
 * finally wait on. Purchase starts a flow, and TryToContinueWithCache resends a receipt left from
 * an interrupted one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Elsavio.Cache;
using Dbg = System.Diagnostics.Debug;
using IO   = System.IO;

namespace Elsavio.Purchase
{
    using Core = Elsavio.Core.Game;

    public class PurchaseManager
    {
        /// <summary>
        /// ローカルストレージに記録するレシートキー名
        /// </summary>
        string LOCAL_STORAGE_RECEIPT_KEY = "PurchaseReceipt";

        /// <summary>
        /// ローカルストレージに保存するアイテム課金データ
        /// </summary>
        class IapData
        {
            public uint                          ProductID { get; set; }
            public Core.Purchase.PurchasePlatform Platform { get; set; }
            public string                        Receipt   { get; set; }
        }

        Product[]             _products = null;
        bool                  _isCheckingStatus = false;
        uint                  _checkStatusCount = 0;
        /// <summary>
        /// Non-null while a flow is running. Both entry points throw if it is already set, and
        /// nothing in this class clears it, so one instance runs one flow.
        /// </summary>
        Subject<bool>         _onCompletePurchaseSubject = null;
        IDisposable           _checkStatusIntervalDisposable = null;



        public PurchaseManager()
        {

        }



        /// <summary>
        /// 課金アイテムリストを取得する
        /// </summary>
        public IObservable<Product[]> GetProducts(Core.Purchase.PurchasePlatform platform)
        {
            // Emits the _products field for each reply of the list request; the reply body is not
            // read here.
            return
                WebApiRequester.List(platform)
                               .Select(_ => _products);
        }




        public IObservable<bool> Purchase(uint productId, Core.Purchase.PurchasePlatform platform)
        {
            // A stored receipt means an earlier purchase is unconfirmed, so a new one is refused
            // until TryToContinueWithCache resends it.
            if (_loadReceiptFromLocalStorage() != null)
            {
                throw new InvalidOperationException();
            }
        
            if (_onCompletePurchaseSubject != null)
            {
                throw new InvalidOperationException();
            }

            _onCompletePurchaseSubject = new Subject<bool>();

            return Observable.Return(true);
        }



        public IObservable<bool> TryToContinueWithCache()
        {
            if (_onCompletePurchaseSubject != null)
            {
                throw new InvalidOperationException();
            }

            // Set before loading, so _sendReceiptAndWait has a subject to switch to; it stays set
            // even when false is returned.
            _onCompletePurchaseSubject = new Subject<bool>();

            var iapData = _loadReceiptFromLocalStorage();
            if (iapData != null)
            {
                return
                    _sendReceiptAndWait(
                        iapData.ProductID,
                        iapData.Platform,
                        iapData.Receipt
                    );
            }
            else
            {
                return Observable.Return(false);
            }
        }

        /// <summary>
        /// レシートを送信して、（レスポンスの完了ではなく）アイテム付与完了を待つ
        /// </summary>
        IObservable<bool> _sendReceiptAndWait(uint productId, Core.Purchase.PurchasePlatform platform, string receipt)
        {
            // The encrypted bytes are Base64-encoded so they fit the string Receipt field.
            string encryptedReceipt;
            using (var memoryStream = new IO.MemoryStream())
            {
                var c = new Cysanor.Security.Cryptography(128);
                c.Encrypt(receipt, GlobalContainer.SessionID, memoryStream);
 
                encryptedReceipt = Convert.ToBase64String(memoryStream.ToArray());
            }


            // The result comes from _onCompletePurchaseSubject, not the HTTP reply, so callers
            // wait for a value pushed into that subject.
            return
            WebApiRequester.PreparePurchase(productId, platform, encryptedReceipt)
                .Do (
                    response =>
                    {
                        // Throwing inside Do turns an error reply into OnError, and the receipt
                        // stays stored for a retry.
                        if (response.Error != null)
                        {
                            throw new InvalidOperationException();
                        }

                        _deleteReceiptFromLocalStorage();
                    })
                .SelectMany(_ => _onCompletePurchaseSubject.AsObservable());
        }



        IObservable<string> _purchase(uint productId, Core.Purchase.PurchasePlatform platform)
        {
            if (platform == Core.Purchase.PurchasePlatform.MockValidReceipt)
            {
                // Mock platforms make a receipt without a store; product 5 gives
                // "MockValidReceipt5-" plus a 32-digit hex GUID.
                return Observable.Return(string.Format("MockValidReceipt{0}-{1}", productId, System.Guid.NewGuid().ToString("N")));
            }
            else if (platform == Core.Purchase.PurchasePlatform.MockInvalidReceipt)
            {
                return Observable.Return(string.Format("MockInvalidReceipt{0}-{1}", productId, System.Guid.NewGuid().ToString("N")));
            }

            // First throws InvalidOperationException when no product has that ID.
            var product = _products.First(p => p.ID == productId);
            return Observable.Return(string.Empty);
        }




        /// <summary>
        /// 課金処理を継続するためにローカルストレージに保存する
        /// </summary>
        void _saveReceiptToLocalStorage(uint productId, Core.Purchase.PurchasePlatform platform, string receipt)
        {
            // Storage is opened per player ID, so a receipt is seen only by the same player.
            var localDb =  new LocalStorage(GlobalContainer.PlayerID);
            var data= new IapData{ ProductID = productId, Platform = platform, Receipt = receipt };
            localDb.Set(LOCAL_STORAGE_RECEIPT_KEY, data);

        }

        /// <summary>
        /// ローカルストレージから課金レシートを取得する
        /// </summary>
        IapData _loadReceiptFromLocalStorage()
        {
            var localDb =  new LocalStorage(GlobalContainer.PlayerID);
            // Callers treat null as no pending receipt.
            return localDb.GetReferenceType<IapData>(LOCAL_STORAGE_RECEIPT_KEY);
        }

        /// <summary>
        /// ローカルストレージに保存された課金レシートを削除する
        /// </summary>
        bool _deleteReceiptFromLocalStorage()
        {
            var localDb =  new LocalStorage(GlobalContainer.PlayerID);
            return localDb.Clear(LOCAL_STORAGE_RECEIPT_KEY);
        }


        /// <summary>
        /// 購入確認ステータスを開始する
        /// </summary>
        void _startCheckStatus(uint purchaseTransactionId)
        {
            // Ticks every 2.5 seconds, skips ticks while _isCheckingStatus is true, and logs the
            // tick number. The subscription is kept so polling can be disposed.
            _checkStatusIntervalDisposable =
                Observable
                    .Interval(System.TimeSpan.FromSeconds(2.5f))
                    .Where(_ => !_isCheckingStatus)
                    .Subscribe(status => { GlobalContainer.Logger.Debug(status); });
        }
    }
}
