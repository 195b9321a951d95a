/*
 * VIP level row pairing a level with its Exp value.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class PlayerVipLevel
    {
        public ushort Level { get; set; }
        public uint Exp { get; set; }
    }
}
