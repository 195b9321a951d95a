namespace Elsavio.Core.WebApi.Response.Refund
{
	/// <summary>
	/// 払い戻しAPIのレスポンスで発生するエラー情報。
	/// </summary>
	public class RefundError
	{
		/// <summary>
		/// The flags are independent bools, so several can be true at once; the mail address and
		/// account number format errors are reported separately.
		/// </summary>
		public RefundError ()
		{
		}
		
		/// <summary>
		/// プレイヤー情報無しエラー。
		/// </summary>
		public bool PlayerInfoNotFound { get; set; }
	
		/// <summary>
		/// 払い戻し期間外エラー。
		/// </summary>
		public bool IsBeforeRefund { get; set; }

		/// <summary>
		/// 払い戻し期間切れエラー。
		/// </summary>
		public bool IsAfterRefund { get; set; }

		/// <summary>
		/// 未記入エラー。
		/// </summary>
		public bool NotEnteredError { get; set; }

		/// <summary>
		/// メールアドレスフォーマットエラー。
		/// </summary>
		public bool MailAddressFormatError { get; set; }

		/// <summary>
		/// 口座番号フォーマットエラー。
		/// </summary>
		public bool AccountNumberFormatError { get; set; }

		/// <summary>
		/// 払い戻しの応答が済んでいる場合はture、そうでない場合はfalse。
		/// </summary>
		public bool IsApplied { get; set; }
		
		/// <summary>
		/// 対象者ではない場合はtrue。
		/// </summary>
		public bool IsNotTarget { get; set; }
	}
}
