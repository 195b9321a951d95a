namespace Elsavio.Core.WebApi.Response
{
	/// <summary>
	/// 原初の祠に飛んだ時のレスポンスで使われるショップ情報。
	/// </summary>
	public class StandingRaidShop
	{
		/// <summary>
		/// Declared in Elsavio.Core.WebApi.Response rather than Response.Shop, so referencing it
		/// needs no Shop using.
		/// </summary>
		public StandingRaidShop ()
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
		public bool Opened { get; set; }
	}
}
