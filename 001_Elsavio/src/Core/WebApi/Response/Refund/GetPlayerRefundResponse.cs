namespace Elsavio.Core.WebApi.Response.Refund
{
	/// <summary>
	/// PlayerRefund取得APIレスポンス。
	/// </summary>
	public class GetPlayerRefundResponse
	{
		/// <summary>
		/// The refund record and the RefundError flags arrive together in one reply.
		/// </summary>
		public GetPlayerRefundResponse ()
		{
		}
	
		/// <summary>
		/// お詫び金情報。
		/// </summary>
		public PlayerRefund PlayerRefund { get; set; }
		
		/// <summary>
		/// エラー。
		/// </summary>
		public RefundError Error { get; set; }
	}
}
