/// Request 送信データです
namespace Elsavio.Datas.Request
{
	/// <summary>
	/// Carries only the opponent's player ID, as a uint.
	/// </summary>
	public class PlayerArenaOtherPlayerRequest
	{
		/// <summary>
		/// 対戦相手のプレイヤーID
		/// </summary>
		public uint PlayerID { get; set; }
	}
}
