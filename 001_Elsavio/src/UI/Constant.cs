using System;
using System.Collections.Generic;

namespace Elsavio.UI
{
    /// <summary>
    /// 画面側で使う定数。サーバーの時刻 (Unix 秒) はこの起点からの秒数。
    /// </summary>
    public class Constant
    {
        public static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // Story: StoryMap reads the story's reward maps under this name.
        public static readonly Dictionary<byte, Dictionary<ushort, byte>> STAGE_NUM_TO_THRESHOLD_TO_EPISODE_RANK_REWARD_FREE_GEM_MAP = Core.Game.Story.Constant.STAGE_NUM_TO_THRESHOLD_TO_EPISODE_RANK_REWARD_FREE_GEM_MAP;
        public static readonly Dictionary<uint, uint> BEGINNER_STAGE_CLEAR_REWARD_FREE_GEM_STAGE_MAP = Core.Game.Story.Constant.BEGINNER_STAGE_CLEAR_REWARD_FREE_GEM_STAGE_MAP;

        // Battle: the promotion level at which each skill number (from 1) opens
        public static readonly System.Collections.Generic.Dictionary<byte, byte> PROMOTION_RANK_MAP = new System.Collections.Generic.Dictionary<byte, byte>
        {
            { 1, 0 },
            { 2, 0 },
            { 3, 1 },
            { 4, 2 },
        };

        // Gacha and lucky box
        public static readonly UnityEngine.Color TEXT_COLOR_NORMAL_WHITE = UnityEngine.Color.white;
        public static readonly UnityEngine.Color TEXT_COLOR_NEGATIVE_LIGHT = new UnityEngine.Color(1f, 0.45f, 0.45f);
        public static readonly uint DAILY_DRUG_ID = Core.Game.PurchaseBox.Constant.DAILY_DRUG_ID;
        public static readonly uint DAILY_DRUG_NUM = Core.Game.PurchaseBox.Constant.DAILY_DRUG_NUM;
        public static readonly byte DAILY_MISC_NUM = Core.Game.PurchaseBox.Constant.DAILY_MISC_NUM;

        // Arena: vertical shift of a character's model on the opponent panels (only negative
        // entries move it); no character is known to need one
        public static readonly System.Collections.Generic.Dictionary<uint, int> UI_CHARACTER_POSITION_MAP = new System.Collections.Generic.Dictionary<uint, int>();

        // Guild and raid boss: the rank panels read the guild rank thresholds under this name.
        public static readonly System.Collections.Generic.Dictionary<Core.Game.Guild.GuildRank, ushort> GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP = Core.Game.Guild.Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP;
    }
}
