using Elsavio.Core.WebApi.Response.Possession;
using MsgPack.Serialization;

namespace Elsavio.Core.WebApi.Response.Shop
{
	/// <summary>
	/// マウントの自動売却レスポンス。
	/// </summary>
	public class SellAutomaticallyResponse
	{
		/// <summary>
		/// Gold and SoulPoint are totals after the sale, not the change, so assign them rather than
		/// adding them.
		/// </summary>
		public SellAutomaticallyResponse ()
		{
		}
		
		/// <summary>
		/// エラー情報。
		/// </summary>
		public ShopError Error { get; set; }
		
		/// <summary>
		/// 増減後のゴールド。
		/// </summary>
		public uint Gold { get; set; }
		
		/// <summary>
		/// 増減後のソウルポイント。
		/// </summary>
		public uint SoulPoint { get; set; }
		
		/// <summary>
		/// 売却したPossessionObject の一覧。(Typeはマスターに登録されているもののみ)
		/// </summary>
		public PossessionObject[] SoldObjects { get; set; }

	}
}
