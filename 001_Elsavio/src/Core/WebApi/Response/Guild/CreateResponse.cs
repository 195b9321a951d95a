/*
 * Reply to creating a guild: error flags and the new guild.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class CreateResponse
    {
        public GuildError Error    { get; set; }
        public Guild      NewGuild { get; set; }
    }
}
