/*
 * Extends the public player status with a can-greet flag and a last login time.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class GuildMemberPlayerStatus : OtherPlayerStatus
    {
        public bool CanGreet { get; set; }
        public uint LastLoggedInAt { get; set; }
    }
}
