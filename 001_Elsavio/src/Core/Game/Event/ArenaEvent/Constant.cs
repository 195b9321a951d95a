/*
 * Tunables for the arena event: 60-minute fever windows starting at 12, 19 and 22, a 13 o'clock
 * daily reset, the ticket cap and refill span, ranking search bands, ranking point multipliers,
 * win and loss rewards, phase and history durations, and a VIP reward bonus table that is zero up
 * to level 8 and then level/100 for levels 9 to 15.
 */
using System;
using System.Collections.Generic;

namespace Elsavio.Core.Game.Event.ArenaEvent
{
	public class Constant
	{
		// 固定の高速回復時間
		public const byte FIXED_FEVER_TIME_MINUTES = 60;
		// 高速回復開始時間(24h)
		public static readonly byte[] FIXED_FEVER_HOURS = new byte[] { 12, 19, 22 };
		/// <summary>
		/// Shadows the global reset hour of 5 for code in this namespace.
		/// </summary>
		public const byte DAILY_RESET_HOUR = 13;

		/// <summary>
		/// Caps the number of stored battle histories; histories are also limited in time by the
		/// 48-hour span further down.
		/// </summary>
		public const byte MAX_HISTORIES_NUM = 50;

		// 挑戦券の最大値
		public const byte ARENA_EVENT_MAX_BP = 3;

		// [挑戦券を全回復するのに必要なギア数] / [挑戦券回復に必要な時間(分)]
		public const uint ARENA_EVENT_BP_RECAVERY_NUM_TO_NECESSARY_GEM = 60;
		// 回復時間（timespan)
		public static readonly TimeSpan ARENA_EVENT_BP_RECOVERY_TIME_SPAN = TimeSpan.FromMinutes((int)ARENA_EVENT_BP_RECAVERY_NUM_TO_NECESSARY_GEM);

		// ランキングの探索範囲
		public static readonly Dictionary<short, short> LISTING_CLUSTERS = new Dictionary<short, short> {
			{ -5, -1 },
			{  0,  0 },
			{  1,  5 },
		};
		public const byte LEVEL_RANGE_SEARCH_ROW_COUNT_PER_QUERY = 30; // レベル帯検索時に1回のSQLで検索する行数
		public const byte RANKING_POINT_BASE_MAGNIFICATION = 3; // heimatPoint と rankingPointの基礎倍率
		/// <summary>
		/// Against the base of 3, a victory counts in full and a defeat counts at half.
		/// </summary>
		public const float RANKING_POINT_VICTORY_COEFFICIENT = 1.0f; // 勝利時の倍率
		public const float RANKING_POINT_DEFEAT_COEFFICIENT = 0.5f; // 敗北時の倍率
		// 報酬
		public const uint EVNET_POINT_NUM_OF_VICTORY_REWARD = 100;
		/// <summary>
		/// A victory grants 100 event points and 3 mini BP recovery items; a defeat grants 10
		/// points and 1 item.
		/// </summary>
		public const uint MINI_BP_RECOVERY_ITEM_NUM_OF_VICTORY_REWARD = 3;
		public const uint EVNET_POINT_NUM_OF_DEFEAT_REWARD = 10;
		public const uint MINI_BP_RECOVERY_ITEM_NUM_OF_DEFEAT_REWARD = 1;
		/// <summary>
		/// Applies inside the fixed fever windows declared at the top of this class.
		/// </summary>
		public const float RANKING_POINT_FEVER_TIME_COEFFICIENT = 2.0f; // 固定FeverTime時の倍率

		// 報酬対象/結果発表 時間
		public static readonly TimeSpan EVENT_PREPARATION_TIME = TimeSpan.FromHours(24);
		public static readonly TimeSpan EVENT_RESULT_TIME = TimeSpan.FromHours(24);

		// 履歴の保存期間：48時間
		public static readonly TimeSpan BATTLE_HISTORY_ENABLE_TIME = TimeSpan.FromHours(48);

		// VIPレベル別報酬ボーナス
		public static readonly Dictionary<ushort, float> ARENA_EVENT_REWARD_VIP_LEVEL_BONUS_MAP = new Dictionary<ushort, float>
		{
			{(ushort)0, 0},
			{(ushort)1, 0},
			{(ushort)2, 0},
			{(ushort)3, 0},
			{(ushort)4, 0},
			{(ushort)5, 0},
			{(ushort)6, 0},
			{(ushort)7, 0},
			{(ushort)8, 0},
			{(ushort)9, 0.09f},
			{(ushort)10, 0.10f},
			{(ushort)11, 0.11f},
			{(ushort)12, 0.12f},
			{(ushort)13, 0.13f},
			{(ushort)14, 0.14f},
			{(ushort)15, 0.15f},
		};

	}
}
