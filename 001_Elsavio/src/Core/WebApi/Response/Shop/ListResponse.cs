using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.Core.WebApi.Response.Shop
{
	/// <summary>
	/// ショップレスポンス。
	/// </summary>
	public class ListResponse
	{
		/// <summary>
		/// Carries the same two gem counters as BuyResponse, UnlockResponse and
		/// UpdateMerchandisesResponse, with 0 meaning already bought.
		/// </summary>
		public ListResponse ()
		{
		}
		
		/// <summary>
		/// ショップ情報一覧。
		/// </summary>
		public Shop[] Shops { get; set; }

		/// <summary>
		/// 私服解放までに必要なジェム数.
		/// 0 ならば購入済み.
		/// </summary>
		public ushort InitialEvolutionLevel3UnlockSoulNextNecessaryGem { get; set; }

		/// <summary>
		/// 限界突破解放までに必要なジェム数.
		/// 0 ならば購入済み.
		/// </summary>
		public ushort InitialEvolutionLevel4UnlockSoulNextNecessaryGem { get; set; }

		/// <summary>
		/// エラー情報。
		/// </summary>
		public ShopError Error { get; set; }
	}

	/// <summary>
	/// 商品情報。
	/// </summary>
	public class Merchandise
	{
		/// <summary>
		/// ID is what tells one merchandise from another. DisplayNo is a byte, so it ranges from 0
		/// to 255. HasAlreadyBought and CanBuy are separate flags.
		/// </summary>
		public Merchandise ()
		{
		}

		/// <summary>
		/// 商品ID。（他の商品を区別するためのID）
		/// </summary>
		public uint ID { get; set; }

		/// <summary>
		/// 表示ID。
		/// </summary>
		public uint DisplayID { get; set; }
		
		/// <summary>
		/// 表示番号。
		/// </summary>
		public byte DisplayNo { get; set; }
		
		/// <summary>
		/// 商品。
		/// </summary>
		public PossessionObject MerchandisePossessionObject{ get; set; }
		
		/// <summary>
		/// 支払い対象物。
		/// </summary>
		public PossessionObject PaymentPossessionObject{ get; set; }

		/// <summary>
		/// 購入済みの場合はtrue、そうでないならfalse。
		/// </summary>
		public bool HasAlreadyBought{ get; set; }

		/// <summary>
		/// SoulをこれからアンロックできるのならTrue, じゃないならFalse.
		/// </summary>
		public bool IsClosedSoul{ get; set; }
		
		/// <summary>
		/// ショップで購入可能かどうか。
		/// </summary>
		public bool CanBuy{ get; set; }
	}
}
