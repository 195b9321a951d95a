namespace Elsavio.Core.WebApi.Response.Suggestion
{
	/// <summary>
	/// 未承認のサジェスト一覧ゲットレスポンス。
	/// </summary>
	public class GetSuggestionsResponse
	{
		/// <summary>
		/// Holds only unconfirmed suggestions, each with its own per-platform external URLs.
		/// </summary>
		public GetSuggestionsResponse ()
		{
		}
	
		/// <summary>
		/// 未承認のサジェスト一覧。
		/// </summary>
		public Suggestion[] UnconfirmedSuggestions { get; set; }
	}
}
