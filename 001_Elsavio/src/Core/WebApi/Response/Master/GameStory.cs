/*
 * Master record for one game story: an ID and its messages.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class GameStory
    {
        public uint ID { get; set; }
        // 表示する順の台詞。
        public GameStoryMessage[] Messages { get; set; }
    }
}
