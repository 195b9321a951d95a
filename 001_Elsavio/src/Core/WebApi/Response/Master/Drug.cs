/*
 * Master record for a drug item, with a rarity number and a character experience amount.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class Drug
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public uint Rarity { get; set; }
        public uint CharacterExp { get; set; }
    }
}
