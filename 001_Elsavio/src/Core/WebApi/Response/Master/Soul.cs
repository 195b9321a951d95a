namespace Elsavio.Core.WebApi.Response.Master
{
    public class Soul
    {
        public uint ID { get; set; }
        public uint CharacterID { get; set; }
    }
}
