namespace Elsavio.Core.WebApi.Response.Master
{
    public class GameStory
    {
        public uint ID { get; set; }
    }
}
