/*
 * Tunables for the Hanboko raid event: phase, battle and record lifetimes, raid boss appearance
 * weights, combo and fever settings, a damage-to-point divisor, reward tables keyed by participant
 * count, damage share and VIP level, and payouts for a winning or losing force. The static
 * constructor turns two parallel arrays into a lookup from minimum damage ratio to event point
 * multiplier.
 */
using System;
using System.Collections.Generic;

namespace Elsavio.Core.Game.Event.HanbokoEvent
{
    public class Constant
	{
		public static readonly TimeSpan EVENT_PREPARATION_TIME = TimeSpan.FromHours(24);
		public static readonly TimeSpan EVENT_RESULT_TIME = TimeSpan.FromHours(24);
		public static readonly TimeSpan BATTLE_TIME = TimeSpan.FromSeconds(30); // 同クランの募集レイドボス1体に対して挑戦可能時間

		public const byte MAX_ACTIVE_RAID_BOSS_NUM_PER_FORCE = 10;
		public const float STORY_APPEARANCE_PROBABILITY_COEFFICIENT = 0.1f;
		public const float NORMAL_RAID_BOSS_APPEARANCE_PROBABILITY_COEFFICIENT = 1f;
		public const float BIG_RAID_BOSS_APPEARANCE_PROBABILITY_COEFFICIENT = 5f;

		public const float ACTIVE_RAID_BOSS_NUM_APPEARANCE_PROBABILITY_COEFFICIENT = 0.7f;

		public static readonly TimeSpan FORCE_RAID_BOSS_RECORD_LIFE_TIME = TimeSpan.FromHours(2); // 討伐済みのレイドボスデータがdbから削除されるまでの時間
		public static readonly TimeSpan MAX_FORCE_RAID_BOSS_LIFE_TIME = TimeSpan.FromMinutes(60); // レイドボスが生存できる最大時間

		public static readonly TimeSpan REWARD_UNRECEIVED_FORCE_RAID_BOSS_RECORD_LIFE_TIME = TimeSpan.FromDays(1); // 報酬未受け取りのレイドボスデータがdbから削除されるまでの時間

		public const uint MAX_COMBO_NUM = 1000;
		// 一日に出現させるレイドボスの個体数をコントロールする係数
		public const float COMBO_NUM_COEFFICIENT = 0.002f;

		public const byte FIXED_FEVER_TIME_MINUTES = 30; // 固定の高速回復時間
		public static readonly byte[] FIXED_FEVER_HOURS = new byte[] { 12, 19, 22 }; // 高速回復開始時間
		public const byte DAILY_RESET_HOUR = 13;

		/// <summary>
		/// Integer division drops the remainder, so 123456 damage gives 12 points, and anything
		/// under 10000 gives 0.
		/// </summary>
		public const uint HANBOKO_POINT_DIVISOR = 10000; // damage(uint) / HanbokoPoint = hankoPoint(uint)

		/// <summary>
		/// The key is the const 100 from DEFEAT_FORCE_REWARD_EVENT_POINT_NUM, which is declared
		/// further down; because it is a const, declaration order does not matter here. The key
		/// maps to 300000 gold.
		/// </summary>
		public static readonly Dictionary<uint, uint> DAILY_KILL_REWARD_GOLD_NUM_MAP = new Dictionary<uint, uint> {
			{ DEFEAT_FORCE_REWARD_EVENT_POINT_NUM ,300000},
		};
		/// <summary>
		/// Participant thresholds 0, 11, 26, 51 and 101 give 10, 30, 90, 270 and 810 points, so the
		/// value triples at each step after the first.
		/// </summary>
		public static readonly Dictionary<byte, ushort> MIN_RAID_BOSS_BATTLE_PLAYER_NUM_TO_EVENT_COOPERATION_POIN_MAP = new Dictionary<byte, ushort> // レイドボス討伐時の参加者 n 人以上で クランへの貢献度が加算される
		{
			{ 0, 10 },
			{ 11, 30 },
			{ 26, 90 },
			{ 51, 270 },
			{ 101, 810 },
		};

		public const byte HANVOKO_EVENT_FORCE_NUM = 2; // イベントのサーバ数

		public const float DISCOVERY_GUILD_DAMAGE_COEFFICIENT = 1.2f;
		public const float BOOST_CHARACTER_DAMAGE_COEFFICIENT = 10f;
		public const float DAILY_BOOST_CHARACTER_DAMAGE_COEFFICIENT = 5f;

		/// <summary>
		/// Read in pairs by index together with the multipliers below, so both arrays must stay the
		/// same length: ratios 0.15, 0.10, 0.03 and 0.0 pair with multipliers 25, 10, 5 and 1.
		/// </summary>
		public static readonly float[] MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS = { 0.15f, 0.10f, 0.03f, 0.0f }; // プレイヤーとレイドボスの対戦割合の最低保証と 報酬ボーナスとの対応
		public static readonly float[] EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS = { 25.0f, 10.0f, 5.0f, 1.0f }; // 報酬ボーナスとイベントポイント倍数の対応

		/// <summary>
		/// Starts as null; the static constructor fills it before any non-const member of the class
		/// is first used.
		/// </summary>
		public static Dictionary<float, float> MIN_DAMAGE_RATIO_TO_EVNET_POINT_COEFFICIENT_MAP = null; // プレイヤーとレイドボスの対戦割合と イベントポイント倍数の対応
		public static readonly Dictionary<ushort, float> HANBOKO_EVENT_REWARD_VIP_LEVEL_BONUS_MAP = new Dictionary<ushort, float>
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
		public static readonly Dictionary<ushort, float> HANBOKO_EVENT_DAILY_VICTORY_OR_DEFEAT_REWARD_BONUS_MAP = new Dictionary<ushort, float>
		{
			{(ushort)0, 0},
			{(ushort)1, 0},
			{(ushort)2, 0.1f},
			{(ushort)3, 0.2f},
			{(ushort)4, 0.5f},
		};

		public const ushort MAX_SHOWABLE_DAMAGE_RANKING_PLAYER_NUM = 50; // ハンボコイベントで参照できる個人の戦績ランキングの最大値
		public const ushort MAX_SHOWABLE_FORCE_RAID_BOSS_LOG_NUM = 100; // ハンボコイベントで参照できるレイドボスのログ数の最大値
		public const uint VICTORY_FORCE_REWARD_EVENT_POINT_NUM = 1000; // サーバ勝利時にプレイヤーに支給するイベントポイント数
		public const uint DEFEAT_FORCE_REWARD_EVENT_POINT_NUM = 100; // サーバ敗北時にプレイヤーに支給するイベントポイント数

		public const uint MIN_CLUSTER_ID = 1;
		public const uint MAX_CLUSTER_ID = 3;

		/// <summary>
		/// Runs after the field initializers, so both arrays already exist and the null check
		/// passes on the first run. Each ratio is paired with the multiplier at the same index. If
		/// a ratio repeats, its first multiplier is kept, because Dictionary.Add would throw on a
		/// duplicate key.
		/// </summary>
		static Constant()
		{
			if (MIN_DAMAGE_RATIO_TO_EVNET_POINT_COEFFICIENT_MAP == null)
			{
				MIN_DAMAGE_RATIO_TO_EVNET_POINT_COEFFICIENT_MAP = new Dictionary<float, float>();
				for (var i = 0; i < MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS.Length; i++)
				{
					if (MIN_DAMAGE_RATIO_TO_EVNET_POINT_COEFFICIENT_MAP.ContainsKey(MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS[i]))
					{
						continue;
					}
					MIN_DAMAGE_RATIO_TO_EVNET_POINT_COEFFICIENT_MAP.Add(MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS[i], EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[i]);
				}
			}
		}
	}
}
