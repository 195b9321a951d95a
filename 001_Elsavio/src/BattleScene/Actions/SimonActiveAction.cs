/*
 * Drives a ranged skill in which the executor repeatedly dashes toward a centre target, strikes,
 * steps back and strikes again, then returns to where it started. PreProcess picks the centre grid
 * and target, resets the counters and records the starting column. Each animation trigger then
 * calls Execute once, and _executeNum picks the step within a repeating six-trigger cycle. The
 * move methods share _originalHorizontalIndex, which the forward step writes and the back step
 * reads. The second-to-last trigger moves the executor back to the recorded start, and the last
 * trigger does nothing.
 */
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.Grid;
using Elsavio.BattleScene.Actions.Roles;

namespace Elsavio.BattleScene.Actions
{
    public class SimonActiveAction : AbstractRangeAttack
    {
        /// <summary>
        /// Triggers in one cycle: forward move, pause, attack, back move, pause, attack.
        /// </summary>
        private const int ROUND_TRIP_ONE_ACTION_NUM = 6;
        /// <summary>
        /// When _attackNum reaches this value at a forward step, that dash stops short of the
        /// target instead of passing it.
        /// </summary>
        private const int LAST_ATTACK_NUM = 8;
        /// <summary>
        /// Counts Execute calls since PreProcess, starting at 1 on the first call; it also indexes
        /// the trigger times in _duration.
        /// </summary>
        private int _executeNum;
        private int _attackNum;
        private ushort _preProcessHorizontalIndex;
        /// <summary>
        /// Column the executor held when the latest forward dash began.
        /// </summary>
        private ushort _originalHorizontalIndex;
        private GridPosition _centerGrid;
        private IActionTarget _centerTarget;

        public SimonActiveAction(Elsavio.Core.WebApi.Response.Master.Action data)
            : base(data)
        {
        }

        protected override RelativeForce? _targetRelativeForce
        {
            get { return _arg1 > 0 ? (RelativeForce?)_arg1 : null; }
        }

        public override int MinRange
        {
            get { return _arg2; }
        }

        public override int MaxRange
        {
            get { return _arg3; }
        }

        protected override float? _damageCoefficient
        {
            get { return _arg4 > 0 ? _arg4 / 100f : (float?)null; }
        }

        /// <summary>
        /// Column offset added to each forward dash; it also sets the back-step length.
        /// </summary>
        private int? _targetToRelativeDistance
        {
            get { return _arg5 > 0 ? _arg5 : (int?)null; }
        }

        protected override ActionEffectType? _actionEffectType
        {
            get { return _arg6 > 0 ? (ActionEffectType?)_arg6 : null; }
        }

        public override void PreProcess(IActionExecutor executor, IActionTarget[] targetCandidates)
        {
            base.PreProcess(executor, targetCandidates);
            _centerGrid = _getCenterGridPosition(targetCandidates, out _centerTarget);
            _executeNum = 0;
            _attackNum = 0;
            // Falls back to column 0 when the executor has no grid position.
            _preProcessHorizontalIndex = executor.GetGridPosition()?.HorizontalIndex ?? 0;
            var actionViewOrderInLayer = (_centerTarget != null) ? _centerTarget.GetOrderInLayerWithView() : executor.GetOrderInLayerWithView();
            _tryActionViewAppearance(_centerGrid, executor.GetDirection(), AnimationName, actionViewOrderInLayer);
        }

        public override void Execute(IActionTargetFinder actionTargetFinder, IActionExecutor executor, IActionTarget[] targetCandidates)
        {
            _executeNum++;
            // The last two triggers are kept out of the attack cycle.
            if (_executeNum != _animation.TriggerTimes.Length && _executeNum != _animation.TriggerTimes.Length - 1)
            {
                var horizontalIndex = 0;
                switch ((_executeNum - 1) % ROUND_TRIP_ONE_ACTION_NUM)
                {
                    case 0:
                        // Only on the first trigger is the centre chosen again from the live
                        // targets, replacing the PreProcess pick.
                        if (_executeNum == 1 && _attackNum == 0)
                        {
                            _centerGrid = _getCenterGridPosition(GetTargets(actionTargetFinder, executor), out _centerTarget);
                        }
                        // Each cycle makes two _attack calls, so _attackNum is 0, 2, 4, … here.
                        horizontalIndex = _getForwardMoveHorizontailIndex(executor, _attackNum % 2 == 0, _attackNum == LAST_ATTACK_NUM);
                        // A zero or negative result means no forward move is made.
                        if (horizontalIndex > 0)
                        {
                            executor.HorizontalMove((short)horizontalIndex, _duration, trySimpleMove: true);
                        }
                        break;
                    case 1:
                        break;
                    case 2:
                        _attack(executor, _centerTarget);
                        break;
                    case 3:
                        // The computed offset is negated when facing left.
                        horizontalIndex = _getBackMoveHorizontalIndex(executor);
                        if (executor.GetDirection() == Direction.Left)
                        {
                            horizontalIndex *= -1;
                        }
                        if (horizontalIndex != 0)
                        {
                            executor.HorizontalMove((short)horizontalIndex, _duration, trySimpleMove: true);
                        }
                        break;
                    case 4:
                        break;
                    case 5:
                        _attack(executor, _centerTarget);
                        break;
                }
            }
            else if (_executeNum == _animation.TriggerTimes.Length - 1)
            {
                // Example: start 2, current 6, facing right gives -4; facing left gives 4.
                var horizontalIndex = _preProcessHorizontalIndex - executor.GetGridPosition().Value.HorizontalIndex;
                if (executor.GetDirection() == Direction.Left)
                {
                    horizontalIndex *= -1;
                }
                if (horizontalIndex != 0)
                {
                    executor.HorizontalMove((short)horizontalIndex, _duration, trySimpleMove: true);
                }
            }
        }

        private void _attack(IActionExecutor executor, IActionTarget target)
        {
            // Counts every attack step, even when the target is skipped.
            _attackNum++;
            // The target is struck only if it is alive and still targetable by the executor's
            // force.
            if (target != null && !target.IsDead && target.IsTargetable(executor.Force, GetTargetingTypes()))
            {
                _attackable.Attack(MainActionID, executor, target);
            }
        }

        private short _getForwardMoveHorizontailIndex(IActionExecutor executor, bool behindMove, bool isLastAttack)
        {
            var horizontalIndexSign = (executor.GetDirection() != Direction.Left) ? 1 : -1;
            // The offset is negated on the last attack, so that dash stops short of the centre.
            var relativeDistance = isLastAttack ? (_targetToRelativeDistance ?? 0) * -1 : _targetToRelativeDistance ?? 0;

            _originalHorizontalIndex = executor.GetGridPosition().Value.HorizontalIndex;
            var targetHorizontayIndex = _centerGrid.HorizontalIndex;
            // Example: facing right, at column 3, centre 7, offset 1 gives (7-3)*1+1 = 5, or 3 on
            // the last attack; facing left at 7 with centre 3 gives (3-7)*-1+1 = 5.
            return (short)((targetHorizontayIndex - _originalHorizontalIndex) * horizontalIndexSign + relativeDistance);
        }

        private short _getBackMoveHorizontalIndex(IActionExecutor executor)
        {
            var horizontalIndexDiff = _originalHorizontalIndex - executor.GetGridPosition().Value.HorizontalIndex;
            // With no offset, the move simply covers the difference back to the column where the
            // dash began.
            if (!_targetToRelativeDistance.HasValue) return (short)horizontalIndexDiff;
            var stopHorizontalIndex = _targetToRelativeDistance.Value * 2;
            var moveIndexSign = System.Math.Sign(horizontalIndexDiff);
            var moveIndex = System.Math.Abs(horizontalIndexDiff);
            // In every branch the length ends equal to stopHorizontalIndex; only the direction
            // comes from the difference. Example: offset 1, difference -3 gives -2.
            if (horizontalIndexDiff > stopHorizontalIndex)
            {
                moveIndex = stopHorizontalIndex;
            }
            else if (horizontalIndexDiff < stopHorizontalIndex)
            {
                var diffHorizontalIndex = stopHorizontalIndex - moveIndex;
                moveIndex += diffHorizontalIndex;
            }
            // A zero difference is treated as positive.
            return (short)(moveIndex * (moveIndexSign != 0 ? moveIndexSign : 1));
        }

        private float _duration
        {
            // Time from the current trigger to the next one, used as the length of each move.
            get { return _animation.TriggerTimes[_executeNum] - _animation.TriggerTimes[_executeNum - 1]; }
        }
    }
}
