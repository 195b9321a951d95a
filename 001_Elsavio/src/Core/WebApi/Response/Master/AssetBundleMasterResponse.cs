/*
 * Asset bundle master reply, implementing IMasterResponse with a version string and an array of
 * bundles.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class AssetBundleMasterResponse : IMasterResponse
    {
        public string          MasterVersion { get; set; }
        public AssetBundle[]   AssetBundles  { get; set; }
    }
}
