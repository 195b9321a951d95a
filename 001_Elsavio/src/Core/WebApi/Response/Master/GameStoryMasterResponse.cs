/*
 * Game story master payload holding game stories under one MasterVersion.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class GameStoryMasterResponse : IMasterResponse
    {
        public string MasterVersion { get; set; }
        public GameStory[] GameStories { get; set; }
    }
}
