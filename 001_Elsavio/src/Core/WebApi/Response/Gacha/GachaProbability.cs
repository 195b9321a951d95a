/*
 * One probability line of a gacha: a possession category, a nullable rarity that may be left
 * unset, and the chance as a float.
 */
namespace Elsavio.Core.WebApi.Response.Gacha
{
	public class GachaProbability
	{
		public Elsavio.Core.Game.Possession.PossessionCategory PossessionCategory { get; set; }
		public uint? Rarity { get; set; }
		public float Probability { get; set; }
	}
}
