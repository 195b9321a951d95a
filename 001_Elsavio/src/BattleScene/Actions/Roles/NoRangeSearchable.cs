/*
 * Picks targets at any distance from every side other than the executor's current force. It sorts
 * them, keeps the front, back or all of them, and then passes them through FilterTargets.
 */
using System.Collections.Generic;
using System.Linq;

namespace Elsavio.BattleScene.Actions.Roles
{
    /// <summary>
    /// 距離を問わず相手の陣営から選ぶ: 並べた相手の先頭、最後尾、または全員。
    /// </summary>
    public class NoRangeSearchable : AbstractSearchable
    {
        public IEnumerable<IActionTarget> Search(IActionTargetFinder actionTargetFinder, IActionExecutor executor, ActionTargetingType[] targetingTypes, TargetSelectType selectType)
        {
            var force = executor.CurrentForce;
            // CurrentForce is used, so for a Character under Charm the opponents are its own
            // original side.
            var enemies = actionTargetFinder.GetAllTargets(force, targetingTypes).Where(t => t.Force != force);
            return FilterTargets(actionTargetFinder, GetEnemyForceActiveTargetrByPosition(_sort(enemies, force), selectType), force, targetingTypes);
        }

        public IEnumerable<IActionTarget> GetEnemyForceActiveTargetrByPosition(IEnumerable<IActionTarget> sortedTargets, TargetSelectType selectType)
        {
            var targets = sortedTargets.ToArray();
            switch (selectType)
            {
                case TargetSelectType.Front:
                    return targets.Take(1);
                case TargetSelectType.Back:
                    // Reverse on the array gives the last sorted target. An empty list yields
                    // nothing for Front and for Back.
                    return targets.Reverse().Take(1);
                default:
                    return targets;
            }
        }
    }
}
