namespace Elsavio.Core.WebApi.Response.Training
{
	/// <summary>
	/// 秘密特訓一覧取得レスポンス。
	/// </summary>
	public class ListResponse
	{
		/// <summary>
		/// Holds the whole training list in one array, with no error object.
		/// </summary>
		public ListResponse ()
		{
		}
		
		/// <summary>
		/// 秘密特訓一覧。
		/// </summary>
		public Training[] Trainings { get; set; }
	}
}
