namespace Elsavio.Core.WebApi.Response.Master
{
    /// <summary>
    /// ゲームストーリーの一行。TextKey はローカライズのキー。
    /// </summary>
    public class GameStoryMessage
    {
        public string TextKey { get; set; }
    }
}
