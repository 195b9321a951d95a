/*
 * Gives access to the loaded asset bundle list, either filtered by step or indexed by bundle name;
 * both read _response, so Load must have finished first.
 */
using Elsavio.Core.Game.AssetBundle;
using Elsavio.Core.WebApi.Response.Master;
using System.Linq;
using System.Collections.Generic;
using UniRx;

namespace Elsavio.Master
{
    public class AssetBundleMaster : AbstractMaster<AssetBundleMasterResponse>
    {
        public Elsavio.Core.WebApi.Response.Master.AssetBundle[] GetAssetBundlesByMaxGroup(Step group)
        {
            // Steps are compared by their ushort values, so every bundle whose step is at or below
            // the given group is included.
            return _response.AssetBundles
                .Where (asset => (ushort)asset.Step <= (ushort)group)
                .ToArray ();
        }

        public Dictionary<string, Elsavio.Core.WebApi.Response.Master.AssetBundle> GetAllAssetBundlesByBundleName ()
        {
            // A new dictionary is built on every call, and ToDictionary throws if two bundles
            // share a BundleName.
            return _response.AssetBundles.
                ToDictionary (s => s.BundleName);
        }
    }
}
