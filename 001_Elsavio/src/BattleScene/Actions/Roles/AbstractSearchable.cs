/*
 * Base class for target-searching roles. Subclasses gather candidates and order them with _sort.
 * FilterTargets then keeps only those the finder still offers and limits how many remain.
 */
using System.Collections.Generic;
using System.Linq;

namespace Elsavio.BattleScene.Actions.Roles
{
    /// <summary>
    /// 対象を探す役割の基底: SortType で並べ、場がまだ差し出す相手だけを MaxTargetNum 人まで残す。
    /// </summary>
    public abstract class AbstractSearchable
    {
        public virtual int? MaxTargetNum { get; set; }
        public virtual TargetSortType? SortType { get; set; }

        public IEnumerable<IActionTarget> FilterTargets(IActionTargetFinder actionTargetFinder, IEnumerable<IActionTarget> targets, Force force, ActionTargetingType[] targetingTypes)
        {
            // The finder's list is built into an array once, so the Contains check below does not
            // query the finder again for every candidate.
            var available = actionTargetFinder.GetAllTargets(force, targetingTypes).ToArray();
            var filtered = targets.Where(t => available.Contains(t));
            // The incoming order is kept, so Take keeps the first MaxTargetNum targets of the
            // sorted sequence. A null MaxTargetNum means no limit, and 0 gives an empty array.
            return (MaxTargetNum.HasValue ? filtered.Take(MaxTargetNum.Value) : filtered).ToArray();
        }

        /// <summary>
        /// PositionFront は force から見たその陣営の前線に近い順 (PLAYER の前線は右、ENEMY の前線は左)。
        /// </summary>
        protected IEnumerable<IActionTarget> _sort(IEnumerable<IActionTarget> targets, Force force)
        {
            switch (SortType)
            {
                case TargetSortType.EnemyForcePositionFront:
                    // Example: indices 15, 11, 13 sort to 11, 13, 15 when force is PLAYER and to
                    // 15, 13, 11 when force is ENEMY. OwnForcePositionFront swaps the two orders.
                    return force == Force.PLAYER ? targets.OrderBy(t => t.GetGridPosition().Value.HorizontalIndex) : targets.OrderByDescending(t => t.GetGridPosition().Value.HorizontalIndex);
                case TargetSortType.OwnForcePositionFront:
                    return force == Force.PLAYER ? targets.OrderByDescending(t => t.GetGridPosition().Value.HorizontalIndex) : targets.OrderBy(t => t.GetGridPosition().Value.HorizontalIndex);
                case TargetSortType.EnergyDamageAsc:
                    return targets.OrderBy(t => t.CurrentEnergy);
                default:
                    return targets;
            }
        }
    }
}
