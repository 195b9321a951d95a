/*
 * Wraps a guild's cooperation points and derives its rank from a threshold table.
 */
using System.Linq;

namespace Elsavio.Core.Game.Guild
{
   	public class CooperationPoint
	{
		private readonly ushort _cooperationPoint;

		public CooperationPoint(ushort cooperationPoint)
		{
			_cooperationPoint = cooperationPoint;
		}

		/// <summary>
		/// Sorts thresholds from high to low and takes the first one the points reach, which is the
		/// highest rank reached; First() throws InvalidOperationException if no threshold is
		/// reached.
		/// </summary>
		public GuildRank GetGuildRank()
		{
			return Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP
				.OrderByDescending(kv => kv.Value)
				.Where(kv => kv.Value <= _cooperationPoint)
				.First().Key;
		}
	}
}
