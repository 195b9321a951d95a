/*
 * Reply to handling a received request: the requester's status and error flags.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class HandleReceivedRequestResponse
    {
        public OtherPlayerStatus Requester { get; set; }
        public GuildError        Error     { get; set; }
    }
}
