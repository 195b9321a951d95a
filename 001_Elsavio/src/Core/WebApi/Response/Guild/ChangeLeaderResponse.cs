/*
 * Reply to a leadership change: error flags and the new leader's status.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class ChangeLeaderResponse
    {
        public GuildError        Error     { get; set; }
        public OtherPlayerStatus NewLeader { get; set; }
    }
}
