/*
 * Request body naming an episode and its story category as a byte.
 */
namespace Elsavio.Core.WebApi.Request.Story
{
    public class EpisodeRequest
    {
        public uint EpisodeID { get; set; }
        // StoryCategory の値。
        public byte StoryCategory { get; set; }
    }
}
