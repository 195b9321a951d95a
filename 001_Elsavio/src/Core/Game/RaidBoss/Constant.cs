/*
 * Reward-bonus tables for guild raid boss battles. The static constructor runs once, on first use
 * of the class, and pairs each damage-ratio floor with the guild-point coefficient at the same
 * index in MIN_DAMAGE_RATIO_TO_GUILD_POINT_COEFFICIENT_MAP.
 */
using System.Collections.Generic;

namespace Elsavio.Core.Game.RaidBoss
{
    /// <summary>
    /// クランのレイドボス戦の報酬ボーナス。与ダメージ割合の下限 (高い順、0 を含む) とギルドポイント倍率は
    /// 添字で対応し、BP の消費数は攻撃力の倍率に対応する (0 は発見者)。
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// Index 1 pairs 0.10 with 3.0, so a damage ratio of 0.12 falls in the band above the 0.10
        /// floor, whose coefficient is 3.0.
        /// </summary>
        public static readonly float[] MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS = { 0.15f, 0.10f, 0.03f, 0.0f };
        public static readonly float[] GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS = { 4.0f, 3.0f, 2.0f, 1.0f };
        /// <summary>
        /// Keys are the BP spent: 0 and 1 both give 1x, 2 gives 3x and 3 gives 5x.
        /// </summary>
        public static readonly Dictionary<byte, float> CONSUMING_BP_TO_DAMAGE_COEFFICIENT_MAP = new Dictionary<byte, float>
        {
            { 0, 1f },
            { 1, 1f },
            { 2, 3f },
            { 3, 5f },
        };
        public static readonly Dictionary<float, float> MIN_DAMAGE_RATIO_TO_GUILD_POINT_COEFFICIENT_MAP = new Dictionary<float, float>();

        static Constant()
        {
            // The two arrays must stay the same length and the ratios distinct; a longer ratio
            // array or a duplicate ratio throws here and surfaces as TypeInitializationException.
            for (var i = 0; i < MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS.Length; i++)
            {
                MIN_DAMAGE_RATIO_TO_GUILD_POINT_COEFFICIENT_MAP.Add(MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS[i], GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[i]);
            }
        }
    }
}
