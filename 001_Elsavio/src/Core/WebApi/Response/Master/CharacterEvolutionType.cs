/*
 * Master row pairing an evolution type number with an evolution level.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class CharacterEvolutionType
    {
        public ushort Type { get; set; }
        public byte EvolutionLevel { get; set; }
    }
}
