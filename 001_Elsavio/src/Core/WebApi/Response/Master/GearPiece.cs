/*
 * Gear piece master record, which carries only its ID.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class GearPiece
    {
        public uint ID { get; set; }
    }
}
