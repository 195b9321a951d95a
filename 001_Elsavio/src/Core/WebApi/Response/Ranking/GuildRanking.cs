using Elsavio.Core.WebApi.Response.Guild;

namespace Elsavio.Core.WebApi.Response.Ranking
{
	/// <summary>
	/// ギルドランキングランキング。
	/// </summary>
	public class GuildRanking
	{
		/// <summary>
		/// Previous ranks are nullable uint, so handle the missing case before comparing with Rank;
		/// Value is signed while the ranks are unsigned.
		/// </summary>
		public GuildRanking ()
		{
		}
		
		/// <summary>
		/// 順位。
		/// </summary>
		public uint Rank { get; set; }
		
		/// <summary>
		/// ユニーク順位。
		/// </summary>
		public uint UniqueRank { get; set; }
		
		/// <summary>
		/// 前回ランキング取得時の順位。
		/// </summary>
		public uint? PreviousRank { get; set; }
		
		/// <summary>
		/// 前回ランキング取得時のユニーク順位。
		/// </summary>
		public uint? PreviousUniqueRank { get; set; }
		
		/// <summary>
		/// 順位決定の元とした値。
		/// </summary>
		public int Value { get; set; }
		
		/// <summary>
		/// ギルド情報。
		/// </summary>
		public Guild.Guild Guild { get; set; }
	}
}
