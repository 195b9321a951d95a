/*
 * Holds story-mode limits, gem reward amounts, localization text keys and lookup tables. The
 * tables give episode-rank reward gems by stage count and threshold, rank text keys by reward
 * amount, and fixed beginner gem rewards by stage ID and by episode ID.
 */
using System.Collections.Generic;

namespace Elsavio.Core.Game.Story
{
    public class Constant
    {
        public const uint MAX_BACK_STORY_STAGE_BATTLE_NUM = 3U;
        public const byte BASE_PAYMENT_GEM_TO_RESET_STAGE_BATTLE_NUM = 40;
        public const string FIRST_STAGE_CLEAR_REWARD_PRESENT_BOX_TEXT_KEY = "PresentBox.Present.Story.Stage.Reward";
        public const byte FIRST_STAGE_CLEAR_REWARD_FREE_GEM = 20;
        public const string EPISODE_RANK_REWARD_PRESENT_BOX_TEXT_KEY = "PresentBox.Present.Story.Episode.Reward";
        public const string GAMECONTENT_STORY_TEXT_KEY = "Game.GameContent.Story";
        public const string GAMECONTENT_BACKSTORY_TEXT_KEY = "Game.GameContent.BackStory";
        public const string EPISODE_RANK_BRONZE_TEXT_KEY = "Battle.Episode.Rank.Bronze";
        public const string EPISODE_RANK_SILVER_TEXT_KEY = "Battle.Episode.Rank.Silver";
        public const string EPISODE_RANK_GOLD_TEXT_KEY = "Battle.Episode.Rank.Gold";
        public const string BEGINNER_STAGE_CLEAR_REWARD_PRESENT_BOX_TEXT_KEY = "PresentBox.Present.Story.Beginner.Stage.Reward";
        /// <summary>
        /// These three amounts are also the literal keys 30, 70 and 100 of EPISODE_RANK_NAME_MAP.
        /// That map repeats the numbers rather than naming these constants, so changing one here
        /// without editing the map leaves that reward with no rank-name entry.
        /// </summary>
        public const byte EPISODE_RANK_REWARD_FREE_GEM_BRONZE = 30;
        public const byte EPISODE_RANK_REWARD_FREE_GEM_SILVER = 70;
        public const byte EPISODE_RANK_REWARD_FREE_GEM_GOLD = 100;
        public static readonly StoryCategory[] STORY_CATEGORIES = new StoryCategory[] { StoryCategory.NormalStory, StoryCategory.BackStory };
        public const byte DEFAULT_MAX_TAKEABLE_BATTLE_CHARACTER_NUM = 5;
        /// <summary>
        /// Each gold threshold key in the table below is the stage count times this value, 3.
        /// </summary>
        public const ushort STORY_STAGE_RANK_OF_MASTER = 3;
        public const byte MAX_QUICK_BATTLE_NUM = 100;

        /// <summary>
        /// For each stage count (3, 5, 6 or 7), the thresholds are 1, 2 and 3 times that count and
        /// map to the bronze, silver and gold gems. For 5 stages, keys 5, 10 and 15 give 30, 70 and
        /// 100. Any other stage count has no entry.
        /// </summary>
        public static Dictionary<byte/*maxStageNumOfEpisode*/, Dictionary<ushort/*ratio(maxStageNumOfEpisodeとmaxStageNumOfEpisodeで獲得可能な最高スコアの比率(最小0、最大100))*/, byte/*episodeRank報酬*/>> STAGE_NUM_TO_THRESHOLD_TO_EPISODE_RANK_REWARD_FREE_GEM_MAP = new Dictionary<byte, Dictionary<ushort, byte>>()
        {
            {
                3, new Dictionary<ushort, byte>()
                {
                    { 3, EPISODE_RANK_REWARD_FREE_GEM_BRONZE },
                    { 6, EPISODE_RANK_REWARD_FREE_GEM_SILVER },
                    { 9, EPISODE_RANK_REWARD_FREE_GEM_GOLD },
                }
            },

            {
                5, new Dictionary<ushort, byte>()
                {
                    { 5, EPISODE_RANK_REWARD_FREE_GEM_BRONZE },
                    { 10, EPISODE_RANK_REWARD_FREE_GEM_SILVER },
                    { 15, EPISODE_RANK_REWARD_FREE_GEM_GOLD },
                }
            },

            {
                6, new Dictionary<ushort, byte>()
                {
                    { 6, EPISODE_RANK_REWARD_FREE_GEM_BRONZE },
                    { 12, EPISODE_RANK_REWARD_FREE_GEM_SILVER },
                    { 18, EPISODE_RANK_REWARD_FREE_GEM_GOLD },
                }
            },

            {
                7, new Dictionary<ushort, byte>()
                {
                    { 7, EPISODE_RANK_REWARD_FREE_GEM_BRONZE },
                    { 14, EPISODE_RANK_REWARD_FREE_GEM_SILVER },
                    { 21, EPISODE_RANK_REWARD_FREE_GEM_GOLD },
                }
            },
        };

        public static Dictionary<byte/*ratio*/, string/*episodeRankName*/> EPISODE_RANK_NAME_MAP = new Dictionary<byte, string>()
        {
            { 30, EPISODE_RANK_BRONZE_TEXT_KEY },
            { 70, EPISODE_RANK_SILVER_TEXT_KEY },
            { 100, EPISODE_RANK_GOLD_TEXT_KEY },
        };

        /// <summary>
        /// The array is empty, so a containment check against it never matches any episode ID.
        /// </summary>
        public static readonly uint[] FORCIBLY_CLOSED_STORY_EPISODE_IDS = new uint[]
        {
        };

        /// <summary>
        /// Four of the five stage IDs give 1000 gems each, and 1010619 gives 2000. The episode map
        /// below has the same five amounts, with episode 106 as its 2000 entry.
        /// </summary>
        public static Dictionary<uint/*StageID*/, uint/*GemAmount*/> BEGINNER_STAGE_CLEAR_REWARD_FREE_GEM_STAGE_MAP = new Dictionary<uint, uint>()
        {
            { 1010205, 1000 },
            { 1010305, 1000 },
            { 1010405, 1000 },
            { 1010511, 1000 },
            { 1010619, 2000 },
        };

        public static Dictionary<uint/*EpisodeID*/, uint/*GemAmount*/> BEGINNER_STAGE_CLEAR_REWARD_FREE_GEM_EPISOE_MAP = new Dictionary<uint, uint>()
        {
            { 102U, 1000 },
            { 103U, 1000 },
            { 104U, 1000 },
            { 105U, 1000 },
            { 106U, 2000 },
        };
    }
}
