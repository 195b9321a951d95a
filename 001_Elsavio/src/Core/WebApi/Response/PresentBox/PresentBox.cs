/*
 * One present box from the server; PossessionObjects holds every item, with its category, ID and
 * count, delivered in it.
 */
namespace Elsavio.Core.WebApi.Response.PresentBox
{
    /// <summary>
    /// プレゼント箱の一件: 中身、文言、届いた時刻 (Unix 秒)。
    /// </summary>
    public class PresentBox
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public uint CreatedAt { get; set; }
        public Possession.PossessionObject[] PossessionObjects { get; set; }
    }
}
