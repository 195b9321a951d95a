/*
 * Present-box list reply: the player's current boxes as one array.
 */
namespace Elsavio.Core.WebApi.Response.PresentBox
{
    public class ListResponse
    {
        public PresentBox[] PresentBoxes { get; set; }
    }
}
