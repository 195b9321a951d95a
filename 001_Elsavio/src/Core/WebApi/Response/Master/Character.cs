/*
 * Master record for a character: text key, four action IDs, tag flags carried as a string, initial
 * evolution level and a layer order value.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class Character
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public uint ActionID1 { get; set; }
        public uint ActionID2 { get; set; }
        public uint ActionID3 { get; set; }
        public uint ActionID4 { get; set; }
        public string TagFlags { get; set; }
        public byte InitialEvolutionLevel { get; set; }
        public uint OrderInLayer { get; set; }
    }
}
