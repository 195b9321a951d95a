/*
 * Master record for an asset bundle: an ID, a game-side Step and ResourceType, a uint Version, and
 * the bundle's name.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
	public class AssetBundle
	{
		public uint		          ID            {get;set;}
		public Elsavio.Core.Game.AssetBundle.Step	Step          {get;set;}
		public Elsavio.Core.Game.AssetBundle.ResourceType	ResourceType  {get;set;}
		public uint		          Version       {get;set;}
		public string	          BundleName    {get;set;}
	}
}
