/*
 * Automatic join reply: error flags and the new guild, in the same shape as JoinResponse.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class JoinAutomaticallyResponse
    {
        public GuildError Error    { get; set; }
        public Guild      NewGuild { get; set; }
    }
}
