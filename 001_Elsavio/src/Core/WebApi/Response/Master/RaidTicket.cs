/*
 * Raid ticket master record, which carries only its ID.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class RaidTicket
    {
        public uint ID { get; set; }
    }
}
