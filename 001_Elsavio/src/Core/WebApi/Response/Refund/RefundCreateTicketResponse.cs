namespace Elsavio.Core.WebApi.Response.Refund
{
	/// <summary>
	/// その他払い戻しアンケート結果登録eレスポンス。
	/// </summary>
	public class RefundCreateTicketResponse
	{
		/// <summary>
		/// Success and Error arrive together; the Error flags describe which checks failed.
		/// </summary>
		public RefundCreateTicketResponse ()
		{
		}
	
		/// <summary>
		/// 登録成功ならtrue、そうでないならfalse。
		/// </summary>
		public bool Success { get; set; }
		
		/// <summary>
		/// エラー。
		/// </summary>
		public RefundError Error { get; set; }
	}
}
