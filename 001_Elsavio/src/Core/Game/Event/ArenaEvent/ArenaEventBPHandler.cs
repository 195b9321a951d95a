/*
 * Tracks arena event challenge tickets that refill over time, passing the 60-minute arena span and
 * a fixed cap of 3 to the NaturalIncreaseValue base; inside this namespace, Constant resolves to
 * the arena class rather than the global one.
 */
using System;
using Elsavio.Core.Utility;

namespace Elsavio.Core.Game.Event.ArenaEvent
{
    public class ArenaEventBPHandler : NaturalIncreaseValue
	{
		public ArenaEventBPHandler() : base(Constant.ARENA_EVENT_BP_RECOVERY_TIME_SPAN)
		{

		}

		public byte MaxValue()
		{
			return Constant.ARENA_EVENT_MAX_BP;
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
		/// Returns 0 when the stored value is already at or above the cap, so the base calculation
		/// only runs while tickets are still missing.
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
