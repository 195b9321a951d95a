/*
 * Stamina recovers every 5 minutes, BP every hour and action level points every 30 minutes, so
 * regaining 10 stamina takes 50 minutes.
 */
using System;

namespace Elsavio.Core.Game.Player
{
    /// <summary>
    /// プレイヤーの自然回復する値が 1 回復するのにかかる時間。
    /// </summary>
    public class Constant
    {
        public static readonly TimeSpan STAMINA_RECOVERY_TIME_SPAN = TimeSpan.FromMinutes(5);
        public static readonly TimeSpan BP_RECOVERY_TIME_SPAN = TimeSpan.FromMinutes(60);
        public static readonly TimeSpan ACTION_LEVEL_POINT_RECOVERY_TIME_SPAN = TimeSpan.FromMinutes(30);
    }
}
