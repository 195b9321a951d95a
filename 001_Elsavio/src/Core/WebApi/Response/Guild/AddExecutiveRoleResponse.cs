/*
 * Reply to granting an executive role: error flags and the target player's status.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class AddExecutiveRoleResponse
    {
        public GuildError        Error        { get; set; }
        public OtherPlayerStatus TargetPlayer { get; set; }
    }
}
