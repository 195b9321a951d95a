/*
 * Guild member detail: the member's public status plus their arena data from the Arena namespace.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class GetMemberResponse
    {
        public OtherPlayerStatus	 OtherPlayerStatus	              { get; set; }
        public Arena.PlayerArena     	 PlayerArenaForGuildMember    { get; set; }
    }
}
