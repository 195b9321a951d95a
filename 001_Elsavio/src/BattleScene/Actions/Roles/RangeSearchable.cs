/*
 * Finds targets by horizontal distance from a center cell, measured along the given facing
 * direction, on the side chosen by Force.
 */
using System.Collections.Generic;
using System.Linq;
using Elsavio.Grid;

namespace Elsavio.BattleScene.Actions.Roles
{
    /// <summary>
    /// 中心の升から向いている方向に MinRange 以上 MaxRange 以下離れた、Force の陣営の相手を探す。
    /// </summary>
    public class RangeSearchable : AbstractSearchable
    {
        public RelativeForce Force { get; set; }
        public int MinRange { get; set; }
        public int MaxRange { get; set; }

        public IEnumerable<IActionTarget> GetTargetsByRange(IActionTargetFinder actionTargetFinder, ActionTargetingType[] targetingTypes, GridPosition center, Direction direction, Force currentForce)
        {
            var sign = direction == Direction.Right ? 1 : -1;
            var inRange = actionTargetFinder.GetAllTargets(currentForce, targetingTypes).Where(t =>
            {
                // Distance is positive ahead of the center. Example: facing Left from index 10, a
                // target at 7 is (7 - 10) * -1 = 3 away, so MinRange 1 and MaxRange 3 keep it.
                // Targets behind the center get negative distances.
                var distance = (t.GetGridPosition().Value.HorizontalIndex - center.HorizontalIndex) * sign;
                // Own keeps targets whose Force equals currentForce; Enemy keeps all the others.
                return (Force == RelativeForce.Own) == (t.Force == currentForce) && MinRange <= distance && distance <= MaxRange;
            });
            return FilterTargets(actionTargetFinder, _sort(inRange, currentForce), currentForce, targetingTypes);
        }
    }
}
