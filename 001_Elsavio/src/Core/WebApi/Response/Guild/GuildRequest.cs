/*
 * A guild request, carrying the requesting player's public status.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class GuildRequest
    {
        public OtherPlayerStatus Requester { get; set; }
    }
}
