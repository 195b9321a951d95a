/*
 * Guild data from the server; GuildRank is not stored but derived from CooperationPoint.
 */
using Elsavio.Core.Game.Guild;

namespace Elsavio.Core.WebApi.Response.Guild
{
    /// <summary>
    /// ギルド。ランクは協力ポイントから決まる。
    /// </summary>
    public class Guild
    {
        public uint ID { get; set; }
        public string Name { get; set; }
        public GuildCategory Category { get; set; }
        public string Introduction { get; set; }
        public byte MemberNum { get; set; }
        public byte MaxMemberNum { get; set; }
        public ushort NecessaryPlayerLevel { get; set; }
        public ushort CooperationPoint { get; set; }

        public GuildRank GuildRank
        {
            // Recomputed on every read, so changing CooperationPoint changes the rank with no
            // other update.
            get { return new CooperationPoint(CooperationPoint).GetGuildRank(); }
        }
    }
}
