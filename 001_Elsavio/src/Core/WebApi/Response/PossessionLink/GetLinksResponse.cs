namespace Elsavio.Core.WebApi.Response.PossessionLink
{
	/// <summary>
	/// 所持物の紐づき取得レスポンス。読む呼び出し元が無いので項目は持たない。
	/// </summary>
	public class GetLinksResponse
	{
	}
}
