/*
 * Pairs a ushort action level with a uint gold amount.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class ActionLevelUpPayment
    {
        public ushort Level { get; set; }
        public uint Gold { get; set; }   
    }
}
