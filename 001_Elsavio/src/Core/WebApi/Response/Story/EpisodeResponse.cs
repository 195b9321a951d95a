namespace Elsavio.Core.WebApi.Response.Story
{
	/// <summary>
	/// エピソードレスポンス。
	/// </summary>
	public class EpisodeResponse
	{
		/// <summary>
		/// Wraps one full StoryEpisode with its stages, unlike the summaries inside chapter lists.
		/// </summary>
		public EpisodeResponse ()
		{
		}

		/// <summary>
		/// ストーリーエピソード。
		/// </summary>
		public StoryEpisode StoryEpisode { get; set; }
	}
}
