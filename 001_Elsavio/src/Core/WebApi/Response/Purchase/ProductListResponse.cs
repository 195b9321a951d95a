using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Error;

namespace Elsavio.Core.WebApi.Response.Purchase
{
	/// <summary>
	/// Reply listing purchasable products with the player's status; Error carries purchase-specific
	/// failures.
	/// </summary>
	public class ProductListResponse
	{
		public ProductListResponse ()
		{
		}

		/// <summary>
		/// エラー情報。
		/// </summary>
		public PurchaseError Error { get; set; }
		
		/// <summary>
		/// プレイヤーの状態。
		/// </summary>
		public PlayerStatus PlayerStatus { get; set; }
		
		/// <summary>
		/// 商品リスト。
		/// </summary>
		public Product[] Products { get; set; }
	}
}
