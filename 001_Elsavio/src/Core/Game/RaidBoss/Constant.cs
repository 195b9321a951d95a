using System.Collections.Generic;

namespace Elsavio.Core.Game.RaidBoss
{
    public class Constant
    {
        // ギルドのレイドボスへの与ダメージ割合の最低保証と、報酬 (ギルドポイント、ミニBP回復アイテム、ソウル) の倍率。
        // 高い割合から順に並べ、最後は 0 (同じ添字どうしが対応する)。
        public static readonly float[] MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS = { 0.2f, 0.1f, 0.05f, 0.0f };
        public static readonly float[] GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS = { 3.0f, 2.0f, 1.5f, 1.0f };

        public static readonly Dictionary<float, float> MIN_DAMAGE_RATIO_TO_GUILD_POINT_COEFFICIENT_MAP = new Dictionary<float, float>();

        static Constant()
        {
            for (var i = 0; i < MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS.Length; i++)
            {
                MIN_DAMAGE_RATIO_TO_GUILD_POINT_COEFFICIENT_MAP[MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS[i]] = GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[i];
            }
        }
    }
}
