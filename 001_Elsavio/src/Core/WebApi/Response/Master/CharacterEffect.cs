/*
 * Master record for a character effect, carrying only its ID.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class CharacterEffect
    {
        public uint ID { get; set; }
    }
}
