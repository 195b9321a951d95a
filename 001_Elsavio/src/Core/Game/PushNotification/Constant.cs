/*
 * Builds the default push notification masks by adding 2^(n-1) for each listed enum value n.
 */
using System;
using System.Linq;

namespace Elsavio.Core.Game.PushNotification {

    public class Constant {
        public static readonly uint DEFAULT_TARGET_FLAG = _logicalSum(
                TargetFlag.MaxStamina,
                TargetFlag.MaxActionPoint,
                TargetFlag.TimedStaminaRecover,
                TargetFlag.BigRaidBossDiscovery,
                TargetFlag.PrivateChatReceived
            );

    public static readonly uint DEFAULT_TIME_FLAG = _logicalSum(
                TimeFlag.HOUR_70_09,
                TimeFlag.HOUR_10_11,
                TimeFlag.HOUR_12_13,
                TimeFlag.HOUR_14_17,
                TimeFlag.HOUR_18_21,
                TimeFlag.HOUR_22_23
            );

        static uint _logicalSum<T>(params T[] flags) {
            // Adding gives the same result as OR only while the listed flags are distinct. For
            // example, values 1 and 3 give 1 + 4 = 5. Convert.ToUInt32 reads each enum's
            // underlying value.
            return flags.Aggregate((uint)0, (current, flag) => current + (uint)Math.Pow(2, (Convert.ToUInt32(flag) - 1)));
        }

    }

}
