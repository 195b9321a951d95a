/*
 * Snapshot of one discovered raid boss, carrying two IDs (ID and RaidBossID), group type,
 * character, level and HP, timing fields, combo state, discovery and defeat flags, and two
 * separate reward lists.
 */
using Elsavio.Core.Game.RaidBoss;
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.Core.WebApi.Response.RaidBoss
{
    /// <summary>
    /// 発見されたレイドボスの現在 (終了したものは終了時) の情報。時刻は Unix 秒。
    /// </summary>
    public class RaidBoss
    {
        public uint ID { get; set; }
        public uint RaidBossID { get; set; }
        public RaidBossGroupType Type { get; set; }
        public uint CharacterID { get; set; }
        public string TextKey { get; set; }
        public string TagFlags { get; set; }
        public byte Level { get; set; }
        public uint MaxHP { get; set; }
        public uint CurrentHP { get; set; }
        public uint CreatedAt { get; set; }
        public uint Lifetime { get; set; }
        public uint EscapedAt { get; set; }
        public byte BattlePlayerNum { get; set; }
        public uint ComboNum { get; set; }
        /// <summary>
        /// Nullable, unlike the other times here, so readers must handle an absent combo deadline.
        /// </summary>
        public uint? ComboTimeExpiredAt { get; set; }
        public bool CanBattleWithoutBP { get; set; }
        public bool IsDefeated { get; set; }
        /// <summary>
        /// Discovery by the guild and discovery by the player are reported as two independent
        /// flags.
        /// </summary>
        public bool IsDiscoveryGuild { get; set; }
        public bool IsDiscoveryPlayer { get; set; }
        // 自分の与ダメージ (まだ戦っていなければ null) と、次の報酬倍率までの残りダメージ (最高倍率なら null)。
        public uint? OwnPlayerDamage { get; set; }
        public uint? RemainingDamageToNextDamageRatioBonus { get; set; }
        public PossessionObject[] DiscoveryRewards { get; set; }
        public PossessionObject[] EntryRewards { get; set; }
    }
}
