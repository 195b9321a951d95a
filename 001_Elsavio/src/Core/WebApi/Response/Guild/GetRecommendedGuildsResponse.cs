/*
 * Reply holding an array of recommended guilds.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class GetRecommendedGuildsResponse
    {
        public Guild[] Guilds { get; set; }
    }
}
