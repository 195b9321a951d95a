/*
 * Holds item IDs, soul points per max-evolution character soul, and gear crafting gold costs by
 * rarity.
 */
using System.Collections.Generic;
using Elsavio.Core.Game.Equipment;

namespace Elsavio.Core.Game.Item
{
    public class Constant
    {
        public const byte SOUL_POINT_PER_MAX_EVOLUTION_LEVEL_CHARACTER_SOUL = 100;
		public const uint ITEM_DEFAULT_RAID_TICKET_ID = 70411007;
		public const uint MINI_BP_RECOVERY_ITEM_ID = 90411009;
		/// <summary>
		/// Costs rise 100, 500, 2000, 8000 and 32000 from Common to Legend; keys are the rarity
		/// enum cast to byte.
		/// </summary>
		public static readonly Dictionary<byte, uint> CRAFT_GEAR_RARITY_TO_NECESSARY_GOLD_MAP = new Dictionary<byte, uint> { // ギア合成に必要な Gold 数
			{ (byte)RarityEnum.Common, 100 },
			{ (byte)RarityEnum.Uncommon, 500 },
			{ (byte)RarityEnum.Rare, 2000 },
			{ (byte)RarityEnum.Epic, 8000 },
			{ (byte)RarityEnum.Legend, 32000 },
		};
    }
}
