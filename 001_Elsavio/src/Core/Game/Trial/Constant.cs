/*
 * Caps battles at five, with a TimeSpan cool time of zero minutes.
 */
using System;

namespace Elsavio.Core.Game.Trial
{
    public class Constant
    {
        public const byte MAX_BATTLE_NUM = 5;
        public static readonly TimeSpan BATTLE_COOL_TIME = TimeSpan.FromMinutes(0);
    }
}
