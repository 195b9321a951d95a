namespace Elsavio.Datas.Request
{
	/// Request 送信データです
	public class PlayerSoulCreateCharacterRequest
	{
		/// <summary>
		/// ソウルID
		/// </summary>
		public uint SoulID { get; set; }
	}
}
