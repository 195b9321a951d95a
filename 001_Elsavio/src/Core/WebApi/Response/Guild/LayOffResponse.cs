/*
 * Lay-off reply: error flags and the target player's status.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class LayOffResponse
    {
        public GuildError        Error        { get; set; }
        public OtherPlayerStatus TargetPlayer { get; set; }
    }
}
