using System.Collections.Generic;

namespace Elsavio.BattleScene.Actions
{
    public interface IActionTargetFinder
    {
        /// <summary>
        /// 場にいて、force の側から targetingTypes で狙えるキャラクター全員 (両陣営)。
        /// </summary>
        IEnumerable<IActionTarget> GetAllTargets(Force force, ActionTargetingType[] targetingTypes);
    }
}
