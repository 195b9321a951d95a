/*
 * Runs an attack in which the executor steps sideways toward its targets, steps back, and then
 * strikes. Execute is called repeatedly, and _executeNum, which PreProcess resets, selects the
 * step. Call 1 moves toward the targets' average column and saves the starting column. Call 3
 * returns to that column. The call whose count equals the animation's trigger count optionally
 * pulls the targets and then attacks them.
 */
using System;
using System.Linq;

using Elsavio.Core.WebApi.Response;
using Elsavio.Core.Game.Battle; using Elsavio.Core.Game.Battle.Action.Damage;
using Elsavio.Grid;

namespace Elsavio.BattleScene.Actions
{
	public class RoundtripAttack : AbstractNoRangeAttack
	{
		/// <summary>
		/// Counts Execute calls since PreProcess, and also indexes TriggerTimes in _duration.
		/// </summary>
		int _executeNum;
		ushort _originalHorizontalIndex;
		GridPosition _centerGrid;
		IActionTarget _centerTarget;

		public RoundtripAttack(Core.WebApi.Response.Master.Action data) : base(data) { }

		#region 攻撃パラメータ
		protected override Elsavio.BattleScene.Actions.Roles.TargetSelectType?	_targetSelectType		{ get { return _arg1 > 0 ? (Elsavio.BattleScene.Actions.Roles.TargetSelectType?)_arg1 : null; } }			// ターゲット選択式
		protected override int?													_targetTagFlags			{ get { return _arg2 > 0 ? (int?)_arg2 : null; } }																// 殴ることができるターゲットのグループ
		protected override float?												_damageCoefficient		{ get { return _arg3 > 0 ? ((float?)_arg3) / 100 : null; } }													// 攻撃力補正値

		/// <summary>
		/// Extra columns added to the approach distance in _getHorizontailIndex.
		/// </summary>
		private int?															_targetToRelativeDistance{ get { return _arg4 > 0 ? (int?)_arg4 : null; } }																// 引き寄せ格子数
		protected override ActionEffectType?									_actionEffectType		{ get { return _arg5 > 0 ? (ActionEffectType?)_arg5 : null; } }												// ヒットエフェクトレベル
		/// <summary>
		/// Columns each target is pulled just before the hit.
		/// </summary>
		private int?															_attractedMove			{ get { return _arg6 > 0 ? (int?)_arg6 : null; } }	// 引き寄せ距離
		#endregion

		#region 攻撃処理
		public override void PreProcess(IActionExecutor executor, IActionTarget[] targetCandidates)
		{
			base.PreProcess(executor, targetCandidates);

			_centerGrid = _getCenterGridPosition(targetCandidates, out _centerTarget);
			_executeNum = 0;
			// The view is drawn at the center target's layer order if one was found, otherwise at
			// the executor's.
			var orderInLayer = _centerTarget != null ? _centerTarget.GetOrderInLayerWithView() : executor.GetOrderInLayerWithView();
			_tryActionViewAppearance(_centerGrid, executor.GetDirection(), this.AnimationName, orderInLayer);
		}

		public override void Execute(IActionTargetFinder actionTargetFinder, IActionExecutor executor, IActionTarget[] targetCandidates)
		{
			_executeNum++;
			
			if (_executeNum == 1)
			{
				var horizontalIndex = _getHorizontailIndex(actionTargetFinder, executor);

				if (horizontalIndex != 0)
				{
					executor.HorizontalMove(horizontalIndex, _duration, true);
				}
			}
			else if (_executeNum == 2)
			{
				//なにもしない
				return;
			}
			else if (_executeNum == 3)
			{
				// The distance is measured in absolute columns and then flipped when facing left,
				// so the move is relative to facing. For example, starting at 5 and now at 2 while
				// facing left gives 3, then -3.
				var horizontalIndex = _originalHorizontalIndex - executor.GetGridPosition().Value.HorizontalIndex;
				if (executor.GetDirection() == Grid.Direction.Left) horizontalIndex *= -1;

				if (horizontalIndex != 0)
				{
					executor.HorizontalMove((short)horizontalIndex, _duration, true);
				}
			}
			else if (_executeNum == 4)
			{
				//なにもしない
				return;
			}
			else if (_executeNum == this._animation.TriggerTimes.Length)
			{
				var targets = GetTargets(actionTargetFinder, executor);
				if(_attractedMove.HasValue)	_attractedTargetMove(executor, targets);

				_attackable.AttackMulti(this.MainActionID, executor, targets, true);
			}
		}

		private void _attractedTargetMove(IActionExecutor executor, IActionTarget[] targets)
		{
			int moveGrid = 0; Grid.Direction direction = Grid.Direction.Left;

			foreach(var target in targets)
			{
				direction = target.GetDirection() == Grid.Direction.Left ? Grid.Direction.Right : Grid.Direction.Left;
				// A target facing the same way as the executor gets a positive distance, and one
				// facing the other way gets a negative distance. The jump direction is always
				// opposite to the target's own facing.
				if (executor.GetDirection() == target.GetDirection()) { moveGrid = _attractedMove.Value; } else { moveGrid = -_attractedMove.Value; }
				target.HorizontalMoveWithJump(direction, moveGrid, 0.75f);
			}
		}

		private short _getHorizontailIndex(IActionTargetFinder actionTargetFinder, IActionExecutor executor)
		{
			var horizontalIndexOffset = executor.GetDirection() == Grid.Direction.Left ? -1 : 1;
			// Saved so that call 3 can return to this column.
			_originalHorizontalIndex = executor.GetGridPosition().Value.HorizontalIndex;

			var targets = GetTargets(actionTargetFinder, executor);
			// The average is truncated. For example, starting at 4 facing right with targets at 7
			// and 8 gives 7, so the move is (7-4)*1 plus arg4. With no targets, only arg4 is
			// moved.
			var targetHorizontalIndex = targets.Count() <= 0 ? _originalHorizontalIndex : (int)targets.Average(t => t.GetGridPosition().Value.HorizontalIndex);
			return (short)((targetHorizontalIndex - _originalHorizontalIndex) * horizontalIndexOffset + (_targetToRelativeDistance.HasValue ? _targetToRelativeDistance.Value : 0));
		}

		/// <summary>
		/// The time between the previous trigger and the current one, read after the counter is
		/// incremented. On call 1 with trigger times 0.2 and 0.5, this is 0.3.
		/// </summary>
		private float _duration { get { return this._animation.TriggerTimes[_executeNum] - this._animation.TriggerTimes[_executeNum - 1]; } }
		#endregion
	}
}
