/*
 * Works out a player's stamina from the last stored value and the time it was stored. The
 * time-based parts go to the NaturalIncreaseValue base helpers, built with
 * Constant.STAMINA_RECOVERY_TIME_SPAN. Each public method derives the cap from the player level
 * first and passes it on.
 */
using System;
using Elsavio.Core.Utility;

namespace Elsavio.Core.Game.Player {

    public class StaminaHandler : NaturalIncreaseValue {

        public StaminaHandler()
         : base(Constant.STAMINA_RECOVERY_TIME_SPAN) { }


        public ushort MaxValue(ushort playerLevel) {
            // The cap is 60 at level 1 and rises by one per level, so level 10 gives 69. The
            // subtraction is done in int, so level 0 gives 59.
            return (ushort)(60 + (playerLevel - 1));
        }

        public ushort CurrentValue(ushort playerLevel, ushort lastValue, uint lastUpdatedAt, uint currentUnixTime) {
            return this._currentValue(lastValue, lastUpdatedAt, this.MaxValue(playerLevel), currentUnixTime);
        }

        public TimeSpan? GetTimeToNextIncrease(ushort playerLevel, ushort lastValue, uint lastUpdatedAt, uint currentUnixTime) {
            return this._getTimeToNextIncrease(lastValue, lastUpdatedAt, this.MaxValue(playerLevel), currentUnixTime);
        }

        public uint GetFullRecoveredAt(ushort playerLevel, ushort lastValue, uint lastUpdatedAt) {
            // Returns 0 at or above the cap without calling the base helper.
            if (lastValue >= this.MaxValue(playerLevel)) { return 0; }
            return this._getFullRecoveredAt(lastValue, lastUpdatedAt, this.MaxValue(playerLevel));
        }

    }

}
