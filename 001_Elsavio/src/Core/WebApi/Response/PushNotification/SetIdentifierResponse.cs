namespace Elsavio.Core.WebApi.Response.PushNotification
{
	/// <summary>
	/// デバイストークン登録レスポンス。
	/// </summary>
	public class SetIdentifierResponse
	{
		/// <summary>
		/// Success is false by default and stays false unless the reply sets it.
		/// </summary>
		public SetIdentifierResponse ()
		{
		}
		
		/// <summary>
		/// 登録が完了したならtrue、そうでないならfalse。
		/// </summary>
		public bool Success { get; set; }
	}
}
