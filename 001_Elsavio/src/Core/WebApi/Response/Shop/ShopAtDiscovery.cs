namespace Elsavio.Core.WebApi.Response.Shop
{
	/// <summary>
	/// 冒険に戻った時のレスポンスで用いられるショップ情報。
	/// サーバに、どのクエストで最後に戦ったか、の情報を保持しているため、それをクライアントに返す。
	/// </summary>
	public class ShopAtDiscovery
	{
		/// <summary>
		/// Same fields as StandingRaidShop, but the open flag is named IsOpen here and Opened
		/// there.
		/// </summary>
		public ShopAtDiscovery ()
		{
		}
		
		/// <summary>
		/// ショップID。
		/// </summary>
		public uint ID { get; set; }
		
		/// <summary>
		/// ショップの名称のテキストキー。
		/// </summary>
		public string TextKey { get; set; }
		
		/// <summary>
		/// ショップが開いている場合はtrue。
		/// </summary>
		public bool IsOpen { get; set; }
	}
}
