/*
 * Loads one master data response of type T and keeps it in _response so that subclass getters can
 * read it. Load returns at once if a response is already held. With caching off, it requests
 * "Master/<runtime class name>" from the web API. With caching on, it first reads local storage on
 * a background thread, then returns to the main thread and falls back to the web request on a
 * miss. _onResponse stores each fetched response and, when caching is on, writes it under the URL
 * with '/' replaced by '-', tagged with the response's MasterVersion. Cache reads need
 * GlobalContainer.MasterVersion to be set.
 */
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.WebApi;
using UniRx;

namespace Elsavio.Master
{
    public abstract class AbstractMaster<T> : IMaster where T: class, IMasterResponse
    {
        /// <summary>
        /// Subclasses override this to return false, which skips local storage so that every load
        /// without a held response goes to the web API.
        /// </summary>
        public virtual bool ShouldBeCached { get { return true; } }
        /// <summary>
        /// Stays null until a load succeeds, and subclass getters dereference it directly, so they
        /// need Load to have completed first.
        /// </summary>
        protected T _response;

        public virtual IObservable<IMaster> Load(IWebApiRequester webApiRequester)
        {
            // A held response skips both storage and network, so a subclass must null this field
            // to force a fresh load.
            if (_response != null) {
                return Observable.Return((IMaster) this);
            }

            if (!ShouldBeCached) {
                return webApiRequester
                    .Get<T>(_url(), canRetry: true)
                    .Do(_onResponse)
                    .Select(_ => (IMaster) this);
            }

            var localStorage = new Elsavio.Cache.LocalStorage (GlobalContainer.PlayerID, true);

            // Observable.Start runs the storage read off the main thread, and ObserveOnMainThread
            // brings the result back so that the fallback request and _onResponse run on the main
            // thread.
            return Observable
                .Start(() => _loadFromLocalCache(localStorage))
                .ObserveOnMainThread()
                .SelectMany(isCached => {
                    if (isCached) {
                        return Observable.Return((IMaster) this);
                    } else {
                        return webApiRequester
                            .Get<T>(_url(), canRetry: true)
                            .Do(_onResponse)
                            .Select(_ => (IMaster) this);
                    }
                });
        }

        public void ClearCache()
        {
            var localStorage = new Elsavio.Cache.LocalStorage (GlobalContainer.PlayerID, true);
            // Only the stored entry is removed; _response in memory is kept, so the next Load
            // still returns immediately.
            localStorage.Clear (_cachePath ());
        }

        private string _url()
        {
            // The runtime type name is used, so for an AssetBundleMaster instance this gives
            // "Master/AssetBundleMaster".
            return "Master/" + this.GetType().Name;
        }

        private void _onResponse(T response)
        {
            _response = response;

            if (ShouldBeCached) {
                _saveToLocalCache();
            }
        }

        private void _saveToLocalCache()
        {
            var localStorage = new Elsavio.Cache.LocalStorage (GlobalContainer.PlayerID, true);

            // The entry is tagged with the response's own MasterVersion and given a one-day
            // lifetime.
            localStorage.Set (_cachePath (), _response, _response.MasterVersion, System.TimeSpan.FromDays (1));
        }

        private bool _loadFromLocalCache(Elsavio.Cache.LocalStorage localStorage = null)
        {
            bool isCached = false;

            try {
                // With no known master version the read is skipped and reported as a miss, so Load
                // goes to the web.
                if (string.IsNullOrEmpty (GlobalContainer.MasterVersion)) {
                    return false;
                }

                if (localStorage == null) {
                    localStorage = new Elsavio.Cache.LocalStorage (GlobalContainer.PlayerID, true);
                }
                var response = localStorage.GetReferenceType<T> (_cachePath (), GlobalContainer.MasterVersion);

                if (response != null) {
                    _response = response;
                    isCached = true;
                }
            } catch (System.Exception e) {
                UnityEngine.Debug.LogError (e.GetType().ToString() + " : " + e.Message);
            }

            return isCached;
        }

        private string _cachePath()
        {
            // Example: "Master/AssetBundleMaster" becomes "Master-AssetBundleMaster".
            return _url().Replace('/', '-');
        }
    }
}
