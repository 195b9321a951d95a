namespace Elsavio.Core.WebApi.Response.Suggestion
{
	/// <summary>
	/// サジェスト承認レスポンス。
	/// </summary>
	public class ApproveResponse
	{
		/// <summary>
		/// Same shape as RejectResponse: a single Suggestion.
		/// </summary>
		public ApproveResponse()
		{
		}
	
		/// <summary>
		/// サジェスト情報。
		/// </summary>
		public Suggestion Suggestion { get; set; }
	}
}
