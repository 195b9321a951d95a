using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Core.WebApi.Response.Players;

namespace Elsavio.Core.WebApi.Response.Story
{
	/// <summary>
	/// Quick battle result. DropRewards is an array of arrays, so check for null at both levels
	/// before iterating. Gold and experience come as single objects, while drinks come as a flat
	/// array.
	/// </summary>
	public class ExecuteQuickBattleResponse
	{
		public ExecuteQuickBattleResponse()
		{
		}
		
		/// <summary>
		///ストーリーAPIでエラーが起きた時のエラー情報。
		/// </summary>
		public StoryError Error{ get; set; }

        /// <summary>
        /// 獲得ゴールド
        /// </summary>
        public PossessionObject GoldReward { get; set; }

        /// <summary>
        /// 獲得プレイヤーEXP
        /// </summary>
        public PossessionObject PlayerExpReward { get; set; }

		/// <summary>
		/// 倒されたキャラからドロップされたアイテムの配列。ステージ節、クエスト節でもドロップがなければnull。
		/// 　節の区切りは、ステージ範囲が列挙されていて、各ステージ範囲の中に敵の指定があるため、明らか。
		/// </summary>
		public PossessionObject[][] DropRewards { get; set; }
		
		/// <summary>
		/// 飲み物（ドリンク）。
		/// </summary>
		public PossessionObject[] DrugRewards { get; set; }
		
		/// <summary>
		/// プレイヤー経験値獲得結果。
		/// </summary>
		public AddPlayerExpResult AddPlayerExpResult { get; set; }

		/// <summary>
		/// 発見中のレイドボス。
		/// </summary>
		public Elsavio.Core.WebApi.Response.RaidBoss.RaidBossAtDiscovery[] RaidBossAtDiscoveries { get; set; }
		
		/// <summary>
		/// 冒険の休憩所。
		/// </summary>
		public Elsavio.Core.WebApi.Response.Shop.ShopAtDiscovery[] ShopAtDiscoveries { get; set; }
	}
}
