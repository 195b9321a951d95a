/*
 * Join reply: error flags and the new guild, in the same shape as JoinAutomaticallyResponse.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class JoinResponse
    {
        public GuildError Error    { get; set; }
        public Guild      NewGuild { get; set; }
    }
}
