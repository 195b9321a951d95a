/*
 * Timer and Interval streams built from float spans, plus a uint Unix time and
 * SynchronizeWithServerTime, which takes the server's value.
 */
using System;
using UniRx;

namespace Elsavio.TimeUtil
{
    public interface ITimeHandler
    {
        IObservable<long> Timer(float timeSpan);
        IObservable<long> Interval(float timeSpan);

        /// <summary>
        /// Because it is a uint, this value can't be negative, so it can't hold a time before the
        /// Unix epoch.
        /// </summary>
        uint UnixTime { get; }

        void SynchronizeWithServerTime(uint serverUnixTime);
    }
}
