/*
 * Reply holding an array of gacha entry points.
 */
namespace Elsavio.Core.WebApi.Response.Gacha
{
	public class EntryPointListResponse
	{
		public GachaEntryPoint[] GachaEntryPoints { get; set; }
	}
}
