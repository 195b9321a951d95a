/*
 * Login bonus settings: a magnification of 2 and a table from day of month to VIP level.
 */
using System.Collections.Generic;

namespace Elsavio.Core.Game.LoginBonus
{
    public class Constant
    {
		public const byte INCREASE_MAGNIFICATION = 2;
		/// <summary>
		/// Days come in blocks of seven: days 1 to 7 map to level 4, then blocks map to 7, 10 and
		/// 13, and days 29 to 31 map to 15.
		/// </summary>
		public  static readonly Dictionary<byte, ushort> MONTHLY_DAY_TO_VIP_LEVEL_MAP = new Dictionary<byte, ushort>
		{
			{ 1,  4 },
			{ 2,  4 },
			{ 3,  4 },
			{ 4,  4 },
			{ 5,  4 },
			{ 6,  4 },
			{ 7,  4 },

			{ 8,  7 },
			{ 9,  7 },
			{ 10,  7 },
			{ 11,  7 },
			{ 12,  7 },
			{ 13,  7 },
			{ 14,  7 },

			{ 15,  10 },
			{ 16,  10 },
			{ 17,  10 },
			{ 18,  10 },
			{ 19,  10 },
			{ 20,  10 },
			{ 21,  10 },

			{ 22,  13 },
			{ 23,  13 },
			{ 24,  13 },
			{ 25,  13 },
			{ 26,  13 },
			{ 27,  13 },
			{ 28,  13 },

			{ 29,  15 },
			{ 30,  15 },
			{ 31,  15 },
		};
    }
}
