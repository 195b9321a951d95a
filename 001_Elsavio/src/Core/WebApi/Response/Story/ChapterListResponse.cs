/*
 * Carries the story chapter array returned by the chapter list request.
 */
namespace Elsavio.Core.WebApi.Response.Story
{
	public class ChapterListResponse
	{
		public ChapterListResponse ()
		{
		}

		/// <summary>
		/// ストーリーチャプター一覧。
		/// </summary>
		public StoryChapter[] StoryChapters { get; set; }
	}
}
