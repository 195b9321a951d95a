using Elsavio.Core.WebApi.Response;

namespace Elsavio.Core.WebApi.Response.Ranking
{
	/// <summary>
	/// プレイヤーランキング。
	/// </summary>
	public class PlayerRanking
	{
		/// <summary>
		/// Same fields as GuildRanking except that PlayerStatus replaces Guild; compute rank
		/// movement only when the previous rank has a value.
		/// </summary>
		public PlayerRanking()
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
		/// プレイヤー情報。
		/// </summary>
		public OtherPlayerStatus PlayerStatus { get; set; }
	}
}
