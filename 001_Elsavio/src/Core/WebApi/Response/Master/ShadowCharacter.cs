/*
 * Shadow character master record, which carries only its ID.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class ShadowCharacter
    {
        public uint ID { get; set; }
    }
}
