/*
 * Gives a clock that follows the server. It stores the server time minus the device time, in whole
 * seconds, and adds that offset to the device clock on each read. Timer and Interval are
 * second-based wrappers over UniRx.
 */
using System;
using UniRx;

namespace Elsavio.TimeUtil
{
    /// <summary>
    /// 端末の時計にサーバとの差分を足した時刻を返す。
    /// </summary>
    public class TimeHandler : ITimeHandler
    {
        private static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private long _offsetSeconds;

        private static long _deviceUnixTime
        {
            // Whole seconds since the Unix epoch in UTC. The cast drops the fraction.
            get { return (long)(DateTime.UtcNow - UNIX_EPOCH).TotalSeconds; }
        }

        public uint UnixTime
        {
            get { return (uint)(_deviceUnixTime + _offsetSeconds); }
        }

        public void SynchronizeWithServerTime(uint serverUnixTime)
        {
            // For example, a server time of 1000 and a device time of 990 give an offset of +10,
            // so later reads are 10 s ahead of the device.
            _offsetSeconds = serverUnixTime - _deviceUnixTime;
        }

        public IObservable<long> Timer(float timeSpan)
        {
            // Emits once after the given number of seconds.
            return Observable.Timer(TimeSpan.FromSeconds(timeSpan));
        }

        public IObservable<long> Interval(float timeSpan)
        {
            return Observable.Interval(TimeSpan.FromSeconds(timeSpan));
        }
    }
}
