/*
 * Static shop tables: update hours per merchandise category, and gem costs keyed first by the
 * initial evolution level at purchase and then by a threshold index.
 */
using System.Collections.Generic;

namespace Elsavio.Core.Game.Shop
{
    public class Constant
    {
        /// <summary>
        /// Only categories 1 and 4 have entries. Category 1 lists a single hour and category 4
        /// lists four hours.
        /// </summary>
        public static readonly Dictionary<byte/*vipMerchandiseScheduledUpdateCategory*/, byte[]/*vipMerchandiseScheduledUpdateHoursOfDayInJSTs*/> MERCHANDISE_SCHEDULED_UPDATE_HOURS_MAP = new Dictionary<byte, byte[]>()
        {
            { 1/*ArtifactGachaに関する商品*/, new byte[] { 5 } },
            { 4/*1日に4度の定時更新がなされるもの*/, new byte[] { 9, 12, 18, 21 } },
        };

        public const byte MAX_SOUL_BUYABLE_INITIAL_EVOLUTION_LEVEL_WITHOUT_CHARACTER = 2;
        /// <summary>
        /// Only levels 3 and 4 have tables, each with indexes 1 to 6. Every level-4 cost is exactly
        /// twice the level-3 cost at the same index: level 4, index 5 gives 16000 against 8000. The
        /// top value, 20000, fits the ushort range.
        /// </summary>
        public static readonly Dictionary<byte/*購入時点のInitialCharacterEvolutionLevel(CharacterSoulのみ)値*/, Dictionary<byte/*Thresholdインデックス*/, ushort/*Thresholdインデックスに対応する、必要ジェム数*/>> CHARACTER_INITIAL_EVOLUTION_LEVEL_TO_THRESHOLD_TO_NECESSARY_GEM_MAP = new Dictionary<byte, Dictionary<byte, ushort>>()
        {
            {
                3, new Dictionary<byte, ushort>()
                {
                    { 1, 1000 },
                    { 2, 2000 },
                    { 3, 3000 },
                    { 4, 5000 },
                    { 5, 8000 },
                    { 6, 10000 },
                }
            },

            {
                4, new Dictionary<byte, ushort>()
                {
                    { 1, 2000 },
                    { 2, 4000 },
                    { 3, 6000 },
                    { 4, 10000 },
                    { 5, 16000 },
                    { 6, 20000 },
                }
            },
        };
    }
}
