namespace Elsavio.Core.WebApi.Response.Story
{
	/// <summary>
	/// エピソード開始演出確認レスポンス。
	/// </summary>
	public class ConfirmEpisodeOpeningStoryResponse
	{
		/// <summary>
		/// Carries only HasConfirmedOpeningStory, the flag of the same name found on StoryEpisode.
		/// </summary>
		public ConfirmEpisodeOpeningStoryResponse ()
		{
		}
	
		/// <summary>
		/// 開始演出確認有無。
		/// </summary>
		public bool HasConfirmedOpeningStory { get; set; }
	}
}
