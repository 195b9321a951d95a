/*
 * Reply pairing the current expedition with the player's own expedition state.
 */
namespace Elsavio.Core.WebApi.Response.Expedition
{
    public class GetResponse
    {
        public Expedition       CurrentExpedition { get; set; }
        public PlayerExpedition PlayerExpedition  { get; set; }
    }
}
