using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.WebApi.Response.Shop;

namespace Elsavio.Core.WebApi.Response.RaidBoss
{
	/// <summary>
	/// レイドボス一覧レスポンス。
	/// </summary>
	public class ListResponse
	{
		/// <summary>
		/// The three arrays split bosses into active, ended while joinable, and ended with rewards
		/// unclaimed. Guild.Guild is written in full because a bare Guild resolves to the
		/// Response.Guild namespace.
		/// </summary>
		public ListResponse ()
		{
		}
		
		/// <summary>
		/// エラー。
		/// </summary>
		public RaidBossError Error { get; set; }
		
		/// <summary>
		/// プレイヤーが所属するギルドのレイドボス貢献情報。
		/// </summary>
		public Guild.Guild Guild { get; set; }

		/// <summary>
		/// 討伐可能な状態のレイドボスの現在情報。
		/// </summary>
		public RaidBoss[] ActiveRaidBosses { get; set; }
		
		/// <summary>
		/// 参戦可能な状態のままで終了したレイドボスの終了時情報。
		/// </summary>
		public RaidBoss[] EscapedRaidBosses { get; set; }

		/// <summary>
		/// 報酬を未受取のレイドボスの終了時情報。
		/// </summary>
		public RaidBoss[] RewardUnreceivedRaidBosses { get; set; }
	}
}
