/*
 * Reply to configuring a guild: error flags and the guild's data.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class ConfigureResponse
    {
        public GuildError Error { get; set; }
        public Guild      Guild { get; set; }
    }
}
