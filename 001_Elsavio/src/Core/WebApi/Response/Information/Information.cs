/*
 * One information notice: an ID, text keys for the title, body and main text, a banner string, and
 * a category from the game-side enum. It also holds the open, close and disappear times, when it
 * was confirmed, and whether it has been read.
 */
namespace Elsavio.Core.WebApi.Response.Information
{
    public class Information
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public uint OpenedAt { get; set; }
        public uint ClosedAt { get; set; }
        public uint DisappearedAt { get; set; }
        public uint ConfirmedAt { get; set; }
        public Game.Information.InformationCategory Category { get; set; }
        public string TitleTextKey { get; set; }
        public string BodyTextKey { get; set; }
        public string BannerInformation { get; set; }
        public bool HasReadInformation { get; set; }
    }
}
