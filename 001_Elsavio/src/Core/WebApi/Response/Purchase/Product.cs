/*
 * Describes a purchasable product: its platform and platform-side product ID, server price,
 * nullable purchase cap, unit counts split into base, bonus, VIP and first-purchase bonus, text
 * parameters and lucky-bag points.
 */
using Elsavio.Core.Game.Purchase;

namespace Elsavio.Core.WebApi.Response.Purchase
{
	/// <summary>
	/// ゲームサーバが公開する商品。Price はサーバの値段。
	/// </summary>
	public class Product
	{
		public uint ID { get; set; }
		public string TextKey { get; set; }
		public PurchasePlatform Platform { get; set; }
		public string PlatformProductID { get; set; }
		public uint Price { get; set; }
		public uint? MaxPurchaseNum { get; set; }
		public bool CanAddProduct { get; set; }
		public ushort BaseNum { get; set; }
		public ushort BonusNum { get; set; }
		public ushort VipBonusNum { get; set; }
		public ushort FirstBonusNum { get; set; }
		public string[] TextParams { get; set; }
		public ushort LuckyBagPoint { get; set; }
	}
}
