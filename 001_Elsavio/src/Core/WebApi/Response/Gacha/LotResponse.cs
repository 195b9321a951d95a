/*
 * Gacha draw result: error flags, the entry point used, and the possession objects drawn.
 */
namespace Elsavio.Core.WebApi.Response.Gacha
{
	public class LotResponse
	{
		public GachaError		     Error                 { get; set; }
		public GachaEntryPoint			GachaEntryPoint       { get; set; }
		public Possession.PossessionObject[]   LotPossessionObjects  { get; set; }
	}
}
