namespace Elsavio.Datas.Request
{
	/// Request 送信データです
	/// プレイヤーステータス情報変更
	/// ID（プレイヤーID）の変更
	public class PlayerStatusIDRequest
	{
		/// <summary>
		/// 変更後ID
		/// </summary>
		public uint ID { get; set; }
	}
}
