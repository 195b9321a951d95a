/*
 * Reply to removing an executive role: error flags and the target player's status.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class RemoveExecutiveRoleResponse
    {
        public GuildError        Error        { get; set; }
        public OtherPlayerStatus TargetPlayer { get; set; }
    }
}
