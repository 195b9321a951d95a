/*
 * Turns the callback-based LinkAuth token calls into UniRx observables, so callers subscribe
 * instead of passing result handlers. Getting a token first checks the LinkAuth cache and only
 * issues a request when nothing usable is cached. The request and restore paths each create a
 * Subject that the LinkAuth callback completes with one token or fails with a
 * LinkAuthTokenException carrying OtherError. Provider connection is passed straight through, with
 * no result observable.
 */
using System;
using UniRx;

namespace Elsavio.Aiming
{
    /// <summary>
    ///     Link認証のハンドラ。
    /// </summary>
    public class AuthenticationHandler
    {
        /// <summary>
        ///     コンストラクタ。
        /// </summary>
        public AuthenticationHandler()
        {
        }

        /// <summary>
        ///     Link認証トークンを取得する。
        /// </summary>
        /// <returns>非同期処理のObservable型。</returns>
        public IObservable<string> GetLinkAuthToken()
        {
            // A null or empty cached token is treated as absent, so a fresh request is made.
            var cachedLinkAuthToken = LinkAuth.GetLinkAuthToken();
            if (!string.IsNullOrEmpty(cachedLinkAuthToken))
            {
                // Observable.Return emits the cached token and completes on subscription, without
                // calling LinkAuth.RequestLinkAuthToken.
                return Observable.Return(cachedLinkAuthToken);
            }
            var onGetLinkAuthToken = new Subject<string>();
            // On SUCCESS the subject emits exactly one token and then completes. Any other result
            // code becomes an error, so a subscriber sees either one token or one exception.
            LinkAuth.RequestLinkAuthToken((LinkErrorHandle.ResultCode resultCode, string linkAuthToken) => {
                if (resultCode == LinkErrorHandle.ResultCode.SUCCESS)
                {
                    onGetLinkAuthToken.OnNext(linkAuthToken);
                    onGetLinkAuthToken.OnCompleted();
                }
                else
                {
                    onGetLinkAuthToken.OnError(new LinkAuthTokenException(LinkAuthTokenError.OtherError));
                }
            });
            return onGetLinkAuthToken.AsObservable();
        }

        /// <summary>
        ///     Link認証トークンをプロバイダと連携する。
        /// </summary>
        /// <param name="onCloseUi">UIを閉じる際のコールバック。</param>
        public void ConnectLinkAuthTokenWithProvider(Action onCloseUi)
        {
            // Nothing is reported back through this class; onCloseUi is handed to LinkAuth
            // unchanged.
            LinkAuth.ConnectLinkAuthTokenWithProvider(onCloseUi);
        }

        /// <summary>
        ///     Link認証トークンをリストアする。
        /// </summary>
        /// <param name="onCloseUi">UIを閉じる際のコールバック。</param>
        /// <returns>非同期処理のObservable型。</returns>
        public IObservable<string> RestoreLinkAuthToken(Action onCloseUi)
        {
            var onRestoreLinkAuthToken = new Subject<string>();
            LinkAuth.RestoreLinkAuthToken((LinkErrorHandle.ResultCode resultCode, string linkAuthToken) => {
                // onCloseUi may be null, and it runs before the result is pushed, on both success
                // and failure.
                if (onCloseUi != null)
                {
                    onCloseUi();
                }
                if (resultCode == LinkErrorHandle.ResultCode.SUCCESS)
                {
                    onRestoreLinkAuthToken.OnNext(linkAuthToken);
                    onRestoreLinkAuthToken.OnCompleted();
                }
                else
                {
                    onRestoreLinkAuthToken.OnError(new LinkAuthTokenException(LinkAuthTokenError.OtherError));
                }
            });
            return onRestoreLinkAuthToken.AsObservable();
        }
    }
}
