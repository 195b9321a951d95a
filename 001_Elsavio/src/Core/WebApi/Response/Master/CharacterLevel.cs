/*
 * Master row for one character level, holding only the level.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class CharacterLevel
    {
        public ushort Level { get; set; }
    }
}
