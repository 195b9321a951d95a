namespace Elsavio.Datas.Request
{
	/// Request 送信データです
	/// プレイヤーステータス情報変更
	/// PlayerStatusAvaterIDの変更
	public class PlayerStatusAvaterIDRequest
	{
		/// <summary>
		/// 変更後AvaterID
		/// </summary>
		public ushort ID { get; set; }
	}
}
