/*
 * Soul master record linking a soul to the character it belongs to.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class Soul
    {
        public uint ID { get; set; }
        public uint CharacterID { get; set; }
        // そのキャラクターを得る (進化させる) のに要る数。
        public uint NecessaryNum { get; set; }
    }
}
