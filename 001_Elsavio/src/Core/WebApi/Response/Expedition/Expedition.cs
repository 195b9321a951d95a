/*
 * An expedition's ID, its byte level and whether automatic recovery is turned on.
 */
namespace Elsavio.Core.WebApi.Response.Expedition
{
    public class Expedition
    {
		public uint		ID				    { get; set; }
        public byte		Level               { get; set; }
        public bool     AutomaticRecovery   { get; set; }
    }
}
