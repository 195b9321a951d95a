/*
 * Master record for an exchange cash gift, with a rarity number and a gold amount.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class ExchangeCashGift
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public uint Rarity { get; set; }
        public uint Gold { get; set; }
    }
}
