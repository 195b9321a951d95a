/*
 * Finds targets by distance from the executor's cell along its facing, using a RangeSearchable
 * whose settings are read once at construction.
 */
using System.Linq;
using Elsavio.BattleScene.Actions.Roles;

namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 射程のある攻撃: 向いている方向に MinRange から MaxRange 升離れた相手 (既定は敵の陣営、前線に近い順) を狙う。
    /// </summary>
    public abstract class AbstractRangeAttack : AbstractAction
    {
        protected readonly RangeSearchable _rangeSearchable;

        protected AbstractRangeAttack(Core.WebApi.Response.Master.Action data) : base(data)
        {
            // MinRange, MaxRange and _targetRelativeForce are virtual and run here, before any
            // subclass constructor body, so overrides may read only the master record and not
            // subclass fields.
            _rangeSearchable = new RangeSearchable
            {
                Force = _targetRelativeForce ?? RelativeForce.Enemy,
                MinRange = MinRange,
                MaxRange = MaxRange,
                MaxTargetNum = _maxTargetNum,
                SortType = _targetSortType ?? TargetSortType.EnemyForcePositionFront,
            };
        }

        protected virtual RelativeForce? _targetRelativeForce { get { return null; } }
        public virtual int MinRange { get { return 0; } }
        public virtual int MaxRange { get { return 0; } }

        public override IActionTarget[] GetTargets(IActionTargetFinder actionTargetFinder, IActionExecutor executor)
        {
            // The executor must be on the grid, because Value throws when its position is null.
            return _rangeSearchable.GetTargetsByRange(actionTargetFinder, GetTargetingTypes(), executor.GetGridPosition().Value, executor.GetDirection(), executor.CurrentForce).ToArray();
        }
    }
}
