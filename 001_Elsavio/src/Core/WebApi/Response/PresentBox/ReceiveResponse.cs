/*
 * Reply to receiving presents, splitting boxes into those just received and those still waiting.
 */
namespace Elsavio.Core.WebApi.Response.PresentBox
{
    /// <summary>
    /// 受け取った箱と、受け取り後に残っている箱。
    /// </summary>
    public class ReceiveResponse
    {
        public PresentBox[] ReceivedPresentBoxes { get; set; }
        public PresentBox[] PresentBoxes { get; set; }
    }
}
