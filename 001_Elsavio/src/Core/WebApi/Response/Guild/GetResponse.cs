/*
 * Guild lookup reply: error flags, the guild itself and its leader's public status.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class GetResponse
    {
        public GuildError        Error  { get; set; }
        public Guild             Guild  { get; set; }
        public OtherPlayerStatus Leader { get; set; }
    }
}
