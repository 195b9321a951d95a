/*
 * Optional extras for a battle: stories for before and after the battle, before the boss wave and
 * after the boss dies; localized title and subtitle keys with integer parameters; both player
 * names; raid boss data; and wave gauge settings.
 */
namespace Elsavio.Core.WebApi.Response.Battle
{
    /// <summary>
    /// バトルの付加情報 (members as its generated serializer reads them).
    /// </summary>
    public class AdditionalInformation
    {
        /// <summary>
        /// Each story property can be null, and the four are independent of one another.
        /// </summary>
        public CpuBattleStory AfterBattleStory { get; set; }
        public CpuBattleStory AfterBossDieStory { get; set; }
        /// <summary>
        /// Read together with BattleSubtitleTextParams; the title pair below works the same way.
        /// </summary>
        public string BattleSubtitleTextKey { get; set; }
        public int[] BattleSubtitleTextParams { get; set; }
        public string BattleTitleTextKey { get; set; }
        public int[] BattleTitleTextParams { get; set; }
        public CpuBattleStory BeforeBattleStory { get; set; }
        public CpuBattleStory BeforeBossWaveStory { get; set; }
        public bool DoNotUseActiveAction { get; set; }
        /// <summary>
        /// Nullable, like WaveGaugeLevel and WaveGaugeType, so absence is null rather than 0.
        /// </summary>
        public uint? EnemyFixedTotalMaxHP { get; set; }
        public string EnemyPlayerName { get; set; }
        public string OwnPlayerName { get; set; }
        public byte RaidBossLevel { get; set; }
        public uint RaidBossOwnPlayerDamage { get; set; }
        public byte? WaveGaugeLevel { get; set; }
        public string WaveGaugeTextKey { get; set; }
        public Elsavio.Core.Game.Battle.WaveGaugeType? WaveGaugeType { get; set; }
    }
}
