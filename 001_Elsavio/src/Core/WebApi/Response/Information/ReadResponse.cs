/*
 * Read result holding the uint ConfirmedAt time.
 */
namespace Elsavio.Core.WebApi.Response.Information
{
    public class ReadResponse
    {
        public uint ConfirmedAt { get; set; }
    }
}
