/*
 * Base class for values that gain one point per fixed interval up to a cap. Each result is
 * computed from the last stored value, its update time and the current time, and nothing is
 * written back. Subclasses pass the interval to the constructor and call the protected helpers;
 * the byte overloads widen to ushort and reuse the ushort logic. Elapsed time is clamped at zero,
 * so a current time before the last update yields no increase.
 */
using System;

namespace Elsavio.Core.Utility
{
    /// <summary>
    /// 時間の経過で一定間隔ごとに 1 ずつ上限まで増える値 (スタミナ、BP など)。
    /// 上限以上の値はそのまま (増えも減りもしない)。時刻は Unix 秒。
    /// </summary>
    public abstract class NaturalIncreaseValue
    {
        private readonly uint _spanSeconds;

        protected NaturalIncreaseValue(TimeSpan timeSpan)
        {
            // Sub-second parts are truncated; a span under one second gives 0, and the later
            // divisions by _spanSeconds would then throw DivideByZeroException.
            _spanSeconds = (uint)timeSpan.TotalSeconds;
        }

        protected byte _currentValue(byte lastValue, uint lastUpdatedAt, byte maxValue, uint currentUnixTime)
        {
            // Narrowing back to byte is exact, because the result is at most maxValue, or
            // lastValue when already at or above the cap, and both started as bytes.
            return (byte)_currentValue((ushort)lastValue, lastUpdatedAt, (ushort)maxValue, currentUnixTime);
        }

        protected ushort _currentValue(ushort lastValue, uint lastUpdatedAt, ushort maxValue, uint currentUnixTime)
        {
            if (lastValue >= maxValue)
            {
                return lastValue;
            }
            // Only whole intervals count: 14 minutes elapsed with a 5-minute span adds 2.
            var increase = _elapsed(lastUpdatedAt, currentUnixTime) / _spanSeconds;
            // The sum is computed as uint before Math.Min clamps it, so last 8 plus an increase of
            // 5 with a max of 10 returns 10.
            return (ushort)Math.Min(maxValue, lastValue + increase);
        }

        protected TimeSpan? _getTimeToNextIncrease(byte lastValue, uint lastUpdatedAt, byte maxValue, uint currentUnixTime)
        {
            return _getTimeToNextIncrease((ushort)lastValue, lastUpdatedAt, (ushort)maxValue, currentUnixTime);
        }

        /// <summary>
        /// 次に 1 増えるまでの時間。上限に達していれば null。
        /// </summary>
        protected TimeSpan? _getTimeToNextIncrease(ushort lastValue, uint lastUpdatedAt, ushort maxValue, uint currentUnixTime)
        {
            if (_currentValue(lastValue, lastUpdatedAt, maxValue, currentUnixTime) >= maxValue)
            {
                return null;
            }
            // The remainder of the current interval: with a 300-second span and 420 seconds
            // elapsed, 300 − 120 = 180 seconds remain.
            return TimeSpan.FromSeconds(_spanSeconds - _elapsed(lastUpdatedAt, currentUnixTime) % _spanSeconds);
        }

        protected uint _getFullRecoveredAt(byte lastValue, uint lastUpdatedAt, byte maxValue)
        {
            return _getFullRecoveredAt((ushort)lastValue, lastUpdatedAt, (ushort)maxValue);
        }

        /// <summary>
        /// 上限に達する時刻 (Unix 秒)。
        /// </summary>
        protected uint _getFullRecoveredAt(ushort lastValue, uint lastUpdatedAt, ushort maxValue)
        {
            // Ignores the current time and expects lastValue below maxValue; for example, last 7,
            // max 10 and a 300-second span give lastUpdatedAt + 900.
            return lastUpdatedAt + (uint)(maxValue - lastValue) * _spanSeconds;
        }

        private static uint _elapsed(uint lastUpdatedAt, uint currentUnixTime)
        {
            // Returns 0 rather than underflowing when the current time is not after the last
            // update.
            return currentUnixTime > lastUpdatedAt ? currentUnixTime - lastUpdatedAt : 0;
        }
    }
}
