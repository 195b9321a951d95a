/*
 * Computes regenerating action level points on the NaturalIncreaseValue base; unlike the BP
 * handlers, each call passes in its own cap instead of using a fixed one.
 */
using System;
using Elsavio.Core.Utility;

namespace Elsavio.Core.Game.Player
{
    public class ActionLevelPointHandler : NaturalIncreaseValue
	{
		public ActionLevelPointHandler() : base(Constant.ACTION_LEVEL_POINT_RECOVERY_TIME_SPAN)
		{

		}

		public ushort CurrentValue(byte lastValue, uint lastUpdatedAt, byte maxNum, uint currentUnixTime)
		{
			return _currentValue(lastValue, lastUpdatedAt, maxNum, currentUnixTime);
		}

		public TimeSpan? GetTimeToNextIncrease(byte lastValue, uint lastUpdatedAt, byte maxNum, uint currentUnixTime)
		{
			return _getTimeToNextIncrease(lastValue, lastUpdatedAt, maxNum, currentUnixTime);
		}

		/// <summary>
		/// Returns 0 once lastValue has reached maxValue, so the base is only asked while points
		/// remain to recover.
		/// </summary>
		public uint GetFullRecoveredAt(byte lastValue, uint lastUpdatedAt, byte maxValue)
		{
			if (lastValue >= maxValue)
			{
				return 0;
			}
			return _getFullRecoveredAt(lastValue, lastUpdatedAt, maxValue);
		}
	}
}
