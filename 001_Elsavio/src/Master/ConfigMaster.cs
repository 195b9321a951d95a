/*
 * Supplies app-wide configuration read straight from _response: store and official URLs, asset and
 * image base URLs with version hashes, and the polling interval. Its Load also publishes the
 * response's MasterVersion to GlobalContainer. The base class needs that value before any master
 * can read its local cache, so other masters can only use their stored copies once this master has
 * loaded. This master's own cache read also needs a version already set, so it goes to the web
 * when none is set yet.
 */
using System;
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.WebApi;
using UniRx;

namespace Elsavio.Master
{
    public class ConfigMaster : AbstractMaster<ConfigMasterResponse>
    {
        public override IObservable<IMaster> Load(IWebApiRequester webApiRequester)
        {
            return base.Load(webApiRequester)
                .Do(_ => {
                    // The version is set after every successful base load, including the early
                    // return for a held response and a cache hit.
                    GlobalContainer.SetMasterVersion (_response.MasterVersion);
                });
        }

        public String GetStoreUrl()
        {
            // This returns the GooglePlayUrl field whatever the platform.
            return _response.GooglePlayUrl;
        }

        public TimeSpan GetPollingInterval()
        {
            // The value is read as seconds; for example, 30 gives a 30-second interval.
            return TimeSpan.FromSeconds(_response.PollingInterval);
        }

        public String GetOfficialWebsiteUrl()
        {
            return _response.OfficialWebsiteUrl;
        }

        public String GetOfficialWikiUrl()
        {
            return _response.OfficialWikiUrl;
        }

        public String GetOfficialTwitterUrl()
        {
            return _response.OfficialTwitterUrl;
        }

        public String GetSoftwareLicenseUrl()
        {
            return _response.SoftwareLicenseUrl;
        }

        public String GetAssetBundleBaseUrl()
        {
            return _response.AssetBundleBaseUrl;
        }

        public String GetAssetBundleVersionHash()
        {
            return _response.AssetBundleVersionHash;
        }

        public Uri GetImageBaseUrl()
        {
            // A new Uri is built on every call, and it throws if the stored string is null or
            // malformed.
            return new Uri(_response.ImageBaseUrl);
        }

        public String GetImageVersionHash()
        {
            return _response.ImageVersionHash;
        }

        public String GetOpeningMovieUrl()
        {
            return _response.OpeningMovieUrl;
        }

        public String GetOpeningMovieVersionHash()
        {
            return _response.OpeningMovieVersionHash;
        }
    }
}
