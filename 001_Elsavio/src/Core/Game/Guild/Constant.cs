/*
 * Static table of cooperation-point thresholds per guild rank, rising D 100, C 300, B 600, A 1000
 * and S 1500.
 */
using System.Collections.Generic;

namespace Elsavio.Core.Game.Guild
{
    public class Constant
    {
        // 各ランクに必要な協力ポイント。最低ランク E は 0 から。
        public static readonly Dictionary<GuildRank, ushort> GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP = new Dictionary<GuildRank, ushort>
        {
            { GuildRank.E, 0 },
            { GuildRank.D, 100 },
            { GuildRank.C, 300 },
            { GuildRank.B, 600 },
            { GuildRank.A, 1000 },
            { GuildRank.S, 1500 },
        };
    }
}
