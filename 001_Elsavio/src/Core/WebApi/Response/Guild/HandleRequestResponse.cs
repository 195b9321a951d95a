/*
 * Reply to handling a request: the guild involved and error flags.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class HandleRequestResponse
    {
        public Guild      Guild { get; set; }
        public GuildError Error { get; set; }
    }
}
