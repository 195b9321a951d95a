/*
 * Gear master record, which carries only its ID.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class Gear
    {
        public uint ID { get; set; }
    }
}
