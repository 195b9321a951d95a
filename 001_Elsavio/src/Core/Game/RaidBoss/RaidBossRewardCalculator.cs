/*
 * Scales raid boss rewards by a coefficient chosen from the damage ratio. Ordinary bosses use the
 * guild point threshold map and HanbokoEvent bosses use the event map. Each loop walks its map in
 * enumeration order and stops at the first threshold the ratio meets. This only finds the tier
 * with the largest threshold the ratio meets if the map enumerates its thresholds from highest to
 * lowest.
 */
using System;
using System.Collections.Generic;

namespace Elsavio.Core.Game.RaidBoss {
    public class RaidBossRewardCalculator {

        public RaidBossRewardCalculator() {
        }

        public uint? GetRemainingDamageToNextDamageRatioBonus(uint? currentDamage, uint maxHp, RaidBossGroupType type) {
            // A null damage counts as 0.
            var ratio = (float)(currentDamage == null ? 0 : currentDamage.Value) / (float)maxHp;

            float? nextRatio = null;
            // Each threshold above the ratio overwrites nextRatio, so nextRatio ends as the last
            // one passed before the loop stops. If the thresholds were 0.5, 0.3 and 0, then 200
            // damage on 1000 HP gives ratio 0.2, nextRatio 0.3 and 100 damage remaining.
            foreach (KeyValuePair<float, float> kv in (type != RaidBossGroupType.HanbokoEvent ? Constant.MIN_DAMAGE_RATIO_TO_GUILD_POINT_COEFFICIENT_MAP : Elsavio.Core.Game.Event.HanbokoEvent.Constant.MIN_DAMAGE_RATIO_TO_EVNET_POINT_COEFFICIENT_MAP)) {
                if (ratio >= kv.Key) {
                    break;
                }

                nextRatio = kv.Key;
            }

            // Returns null when the ratio already meets the first threshold enumerated, so
            // nextRatio was never set.
            return (nextRatio != null) ? (uint?)((float)maxHp * nextRatio.Value - (float)currentDamage.GetValueOrDefault()) : null;
        }

        public uint ApplyDamageRatioBonusToGuildPoint(uint guildPoint, float damageRatio) {
            return (uint)((float)guildPoint * this.GetGuildPointCoefficient(damageRatio));
        }

        /// <summary>
        /// Mini BP recovery items and souls are scaled by the guild point coefficient, not a map of
        /// their own. The result is truncated by the uint cast.
        /// </summary>
        public uint ApplyDamageRatioBonusToMiniBPRecoveryItemNum(uint miniBpNum, float damageRatio) {
            return (uint)((float)miniBpNum * this.GetGuildPointCoefficient(damageRatio));
        }

        public uint ApplyDamageRatioBonusToSoulNum(uint soulNum, float damageRatio) {
            return (uint)((float)soulNum * this.GetGuildPointCoefficient(damageRatio));
        }

        public uint ApplyDamageRationBonusToEventPoint(uint eventPoint, float damageRatio) {
            return (uint)((float)eventPoint * this.GetEventPointCoefficient(damageRatio));
        }

        public float GetGuildPointCoefficient(float damageRatio) {
            foreach (KeyValuePair<float, float> kv in Constant.MIN_DAMAGE_RATIO_TO_GUILD_POINT_COEFFICIENT_MAP) {
                if (damageRatio >= kv.Key) {
                    return kv.Value;
                }
            }

            // Thrown when no threshold is at or below damageRatio, for example a negative ratio if
            // the lowest key is 0.
            throw new SystemException();
        }

        public float GetEventPointCoefficient(float damageRatio) {
            foreach (KeyValuePair<float, float> kv in Elsavio.Core.Game.Event.HanbokoEvent.Constant.MIN_DAMAGE_RATIO_TO_EVNET_POINT_COEFFICIENT_MAP) {
                if (damageRatio >= kv.Key) {
                    return kv.Value;
                }
            }

            throw new SystemException();
        }

    }

}
