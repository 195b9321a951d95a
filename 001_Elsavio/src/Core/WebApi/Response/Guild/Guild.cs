using Elsavio.Core.Game.Guild;

namespace Elsavio.Core.WebApi.Response.Guild
{
    /// <summary>
    /// ギルド。
    /// </summary>
    public class Guild
    {
        public uint ID { get; set; }
        public string Name { get; set; }
        public GuildCategory Category { get; set; }
    }
}
