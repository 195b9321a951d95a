/*
 * Computes regenerating BP on the NaturalIncreaseValue base, using the recovery span from Constant
 * and a hard-coded cap of 3.
 */
using System;
using Elsavio.Core.Utility;

namespace Elsavio.Core.Game.Player
{
    public class BPHandler : NaturalIncreaseValue
	{
		public BPHandler() : base(Constant.BP_RECOVERY_TIME_SPAN)
		{

		}

		public byte MaxValue()
		{
			return 3;
		}

		public byte CurrentValue(byte lastValue, uint lastUpdatedAt, uint currentUnixTime)
		{
			return _currentValue(lastValue, lastUpdatedAt, MaxValue(), currentUnixTime);
		}

		public TimeSpan? GetTimeToNextIncrease(byte lastValue, uint lastUpdatedAt, uint currentUnixTime)
		{
			return _getTimeToNextIncrease(lastValue, lastUpdatedAt, MaxValue(), currentUnixTime);
		}

		/// <summary>
		/// A result of 0 means already full; otherwise the base computes the refill time from the
		/// stored value and its last update time.
		/// </summary>
		public uint GetFullRecoveredAt(byte lastValue, uint lastUpdatedAt)
		{
			if (lastValue >= MaxValue())
			{
				return 0;
			}
			return _getFullRecoveredAt(lastValue, lastUpdatedAt, MaxValue());
		}
	}
}
