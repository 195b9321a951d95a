/*
 * Master record for an attribute: class ID, a float duration and three generic integer arguments.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class Attribute
    {
        public uint ID { get; set; }
        public ushort ClassID { get; set; }
        public float Duration { get; set; }
        public int Arg1 { get; set; }
        public int Arg2 { get; set; }
        public int Arg3 { get; set; }
    }
}
