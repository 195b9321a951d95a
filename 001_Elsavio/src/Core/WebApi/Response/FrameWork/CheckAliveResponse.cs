/*
 * Reply to a liveness check, holding one Alive flag.
 */
namespace Elsavio.Core.WebApi.Response.FrameWork
{
    public class CheckAliveResponse
    {
        public bool Alive { get; set; }
    }
}
