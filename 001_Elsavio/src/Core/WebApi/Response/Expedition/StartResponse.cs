/*
 * Start result carrying just the player's expedition state.
 */
namespace Elsavio.Core.WebApi.Response.Expedition
{
    public class StartResponse
    {
        public PlayerExpedition PlayerExpedition { get; set; }
    }
}
