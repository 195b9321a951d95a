namespace Elsavio.Core.WebApi.Response.Shop
{
	/// <summary>
	/// ショップAPIのレスポンスで発生するエラー情報。
	/// </summary>
	public class ShopError
	{
		/// <summary>
		/// ShouldUpdateMerchandises does not apply to the crystal shop; when true, the merchandise
		/// list held by the client is out of date.
		/// </summary>
		public ShopError ()
		{
		}
		
		/// <summary>
		/// ショップのタイプが現在オープンしていない場合はtrue。
		/// </summary>
		public bool ShopIsNotOpen { get; set; }
		
		/// <summary>
		/// ショップ情報が更新されている場合はtrue、
		/// クリスタルショップを除く
		/// </summary>
		public bool ShouldUpdateMerchandises { get; set; }
		
		/// <summary>
		/// ソウル開放のための購入可能マーチャンダイズがない場合はtrue。
		/// </summary>
		public bool NoSellableItem { get; set; }
	}
}
