/*
 * Client configuration master: store pages, asset bundle, image and opening-movie base locations
 * with their version hashes, official site, wiki and social links, a software license page, and a
 * polling interval kept in a byte, so it cannot exceed 255.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class ConfigMasterResponse : IMasterResponse
    {
        public string AppStoreUrl { get; set; }
        public string AssetBundleBaseUrl { get; set; }
        public string AssetBundleVersionHash { get; set; }
        public string GooglePlayUrl { get; set; }
        public string ImageBaseUrl { get; set; }
        public string ImageVersionHash { get; set; }
        public string MasterVersion { get; set; }
        public string OfficialTwitterUrl { get; set; }
        public string OfficialWebsiteUrl { get; set; }
        public string OfficialWikiUrl { get; set; }
        public string OpeningMovieUrl { get; set; }
        public string OpeningMovieVersionHash { get; set; }
        public byte PollingInterval { get; set; }
        public string SoftwareLicenseUrl { get; set; }
    }
}
