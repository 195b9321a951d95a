using Elsavio.Core.Game.Refund;

namespace Elsavio.Core.WebApi.Response.Refund
{
	/// <summary>
	/// おわびメール情報。
	/// </summary>
	public class PlayerRefund
	{
		/// <summary>
		/// RefundPrice is a uint, so a refund amount in this model is never negative.
		/// </summary>
		public PlayerRefund ()
		{
		}

		/// <summary>
		/// プレイヤーのID。
		/// </summary>
		public uint PlayerID { get; set; }

		/// <summary>
		/// プレイヤーの名前。
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// お詫び金額。
		/// </summary>
		public uint RefundPrice { get; set; }
	}
}
