namespace Elsavio.Core.WebApi.Response.Master
{
    public class Attribute
    {
        public uint ID { get; set; }
        public ushort ClassID { get; set; }
    }
}
