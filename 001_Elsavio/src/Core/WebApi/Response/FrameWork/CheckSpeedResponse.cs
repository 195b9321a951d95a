/*
 * Reply to a speed check, holding one Success flag.
 */
namespace Elsavio.Core.WebApi.Response.FrameWork
{
    public class CheckSpeedResponse
    {
        public bool Success{ get; set; }
    }
}
