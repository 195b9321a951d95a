/*
 * Finds targets with no range limit. A NoRangeSearchable, configured once from the master record,
 * receives the targeting kinds and a selection rule.
 */
using System.Linq;
using Elsavio.BattleScene.Actions.Roles;

namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 射程のない攻撃: 敵の陣営を前線に近い順に並べ、TargetSelectType (既定は先頭) で選ぶ。
    /// _targetTagFlags はマスタが殴れる相手の群れを示す値で、場はそれで絞らない。
    /// </summary>
    public abstract class AbstractNoRangeAttack : AbstractAction
    {
        private readonly NoRangeSearchable _noRangeSearchable;

        protected AbstractNoRangeAttack(Core.WebApi.Response.Master.Action data) : base(data)
        {
            // Built once in the constructor, so the target cap and sort order stay fixed for the
            // instance's life.
            _noRangeSearchable = new NoRangeSearchable
            {
                MaxTargetNum = _maxTargetNum,
                SortType = _targetSortType ?? TargetSortType.EnemyForcePositionFront,
            };
        }

        protected virtual TargetSelectType? _targetSelectType { get { return null; } }
        protected virtual int? _targetTagFlags { get { return null; } }

        public override IActionTarget[] GetTargets(IActionTargetFinder actionTargetFinder, IActionExecutor executor)
        {
            // A null selection falls back to Front; GetTargetingTypes is read again on every
            // search.
            return _noRangeSearchable.Search(actionTargetFinder, executor, GetTargetingTypes(), _targetSelectType ?? TargetSelectType.Front).ToArray();
        }
    }
}
