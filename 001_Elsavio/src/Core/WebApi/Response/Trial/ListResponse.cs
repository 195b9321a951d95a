using Elsavio.Core.WebApi.Response.Players;
namespace Elsavio.Core.WebApi.Response.Trial
{
	/// <summary>
	///トライアル一覧取得APIのレスポンス。
	/// </summary>
	public class ListResponse
	{
		/// <summary>
		/// Holds the whole trial list in one array, with no error object.
		/// </summary>
		public ListResponse ()
		{
		}
	
		/// <summary>
		/// トライアル一覧。
		/// </summary>
		public Trial[] Trials { get; set; }
	}
}
