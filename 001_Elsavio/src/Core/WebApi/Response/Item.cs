/*
 * A basic item record: an ID, a text key and a rarity.
 */
namespace Elsavio.Core.WebApi.Response
{
    public class Item
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public uint Rarity { get; set; }
    }
}
