/*
 * Reset result holding error flags plus the player's expedition state.
 */
namespace Elsavio.Core.WebApi.Response.Expedition
{
    public class ResetResponse
    {
        public ExpeditionError  Error           { get; set; }
        public PlayerExpedition PlayerExpedition{ get; set; }
    }
}
