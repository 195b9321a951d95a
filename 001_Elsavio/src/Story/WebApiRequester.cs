/*
 * Static wrappers for the story endpoints. Each passes an extra true argument to the global
 * requester, and Episode and the opening-story confirmation share the same episode-and-category
 * request built by _request. Listing chapters and fetching an episode use GET. Confirming uses
 * POST.
 */
using Elsavio.Core.Game.Story;
using Elsavio.Core.WebApi.Request.Story;
using Elsavio.Core.WebApi.Response.Story;
using UniRx;

namespace Elsavio.Story
{
    /// <summary>
    /// ストーリーの API。チャプター一覧、エピソード (ステージ込み)、エピソード開始ストーリーの確認。
    /// 確認はその時点の確認状態を返し、以後は確認済みになる。
    /// </summary>
    public class WebApiRequester
    {
        public static IObservable<ChapterListResponse> ChapterList()
        {
            return GlobalContainer.WebApiRequester.Get<ChapterListResponse>("Story/ChapterList", true);
        }

        public static IObservable<EpisodeResponse> Episode(uint episodeID, StoryCategory category)
        {
            // The same request shape is sent as the GET parameters here and as the POST body in
            // ConfirmEpisodeOpeningStory.
            return GlobalContainer.WebApiRequester.Get<EpisodeRequest, EpisodeResponse>("Story/Episode", _request(episodeID, category), true);
        }

        public static IObservable<ConfirmEpisodeOpeningStoryResponse> ConfirmEpisodeOpeningStory(uint episodeID, StoryCategory category)
        {
            return GlobalContainer.WebApiRequester.Post<EpisodeRequest, ConfirmEpisodeOpeningStoryResponse>("Story/ConfirmEpisodeOpeningStory", _request(episodeID, category), true);
        }

        private static EpisodeRequest _request(uint episodeID, StoryCategory category)
        {
            // The category is sent as its byte value, so StoryCategory values must fit in a byte.
            return new EpisodeRequest { EpisodeID = episodeID, StoryCategory = (byte)category };
        }
    }
}
