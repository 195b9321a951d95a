/*
 * Server reply to a tutorial confirmation, carrying only a success flag.
 */
namespace Elsavio.Core.WebApi.Response.Players
{
    public class ConfirmTutorialResponse
    {
        public bool Success { get; set; }
    }
}
