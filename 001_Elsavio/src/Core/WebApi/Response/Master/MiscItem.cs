/*
 * Master record for a misc item: ID, text key and rarity.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class MiscItem
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public uint Rarity { get; set; }
    }
}
