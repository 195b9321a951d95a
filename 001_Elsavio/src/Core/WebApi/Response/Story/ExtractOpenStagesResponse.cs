namespace Elsavio.Core.WebApi.Response.Story
{
	/// <summary>
	/// オープンステージ抽出APIのレスポンス。
	/// </summary>
	public class ExtractOpenStagesResponse
	{
		/// <summary>
		/// Holds only stage IDs; stage details have to be looked up by ID.
		/// </summary>
		public ExtractOpenStagesResponse()
		{
		}
		
		/// <summary>
		/// 開封される予定のステージの一覧。
		/// </summary>
		public uint[] OpenStageIDs { get; set; }
	}
}
