namespace Elsavio.Core.WebApi.Response.Shop
{
	/// <summary>
	/// ソウル開放。
	/// </summary>
	public class UnlockResponse
	{
		/// <summary>
		/// CharacterID is the unlocked character; the two gem counters follow the same rule, where
		/// 0 means already bought.
		/// </summary>
		public UnlockResponse()
		{
		}
		
		/// <summary>
		/// でぃすこに戻った時の表示用のショップのリスト
		/// </summary>
		public Shop Shop{ get; set; }
		
		/// <summary>
		/// 開放したキャラのID。
		/// </summary>
		public uint CharacterID{ get; set; }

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
		
		///<summary>
		/// レスポンスで発生したエラー情報。
		/// </summary>
		public ShopError Error { get; set; }

	}
}
