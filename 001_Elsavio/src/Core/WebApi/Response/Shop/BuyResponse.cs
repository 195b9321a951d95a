using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Core.WebApi.Response.Players;
using MsgPack.Serialization;
using Elsavio.Core.WebApi.Response.Error;

namespace Elsavio.Core.WebApi.Response.Shop
{
	/// <summary>
	/// ショップで販売している商品購入の結果情報。
	/// </summary>
	public class BuyResponse
	{
		/// <summary>
		/// In both ushort gem counters, 0 means already bought and any other value is the gems
		/// still needed; ushort caps them at 65535.
		/// </summary>
		public BuyResponse()
		{
		}

		/// <summary>
		/// でぃすこに戻った時の表示用のショップのリスト
		/// </summary>
		public Shop Shop { get; set; }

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
