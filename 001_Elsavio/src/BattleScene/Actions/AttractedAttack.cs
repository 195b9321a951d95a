/*
 * Runs a pull-in attack: up to five enemy units are chosen from the targets in range, each is
 * moved horizontally toward the executor with a jump, and then all of them are hit by one
 * multi-target attack. Execute runs the steps in a fixed order: search, filter and sort, move,
 * then attack. It changes the shared range searcher's target cap only for the search. Its settings
 * come from the inherited numbered arguments; for example, a damage value of 150 gives a
 * coefficient of 1.5, and zero or below gives none.
 */
using System;
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.Grid;
using Elsavio.BattleScene.Actions.Roles;
using UniLinq;

namespace Elsavio.BattleScene.Actions
{
	/// <summary>
	/// 誘引攻撃モーション
	/// 敵陣営のユニットを最大5体選択し、自身の方へ引き付けて数値分のダメージを与える。
	/// </summary>
	public class AttractedAttack : AbstractRangeAttack
	{
		// 引き付ける人数の上限
		private const int SELECT_MAX_TARGET_NUM = 5;

		/// <summary>
		/// All setup is left to the base class, and this type only reads the inherited numbered
		/// arguments in its own way.
		/// </summary>
		public AttractedAttack(Elsavio.Core.WebApi.Response.Master.Action data) : base(data)
		{

		}

		/// <summary>
		/// 対象陣営
		/// </summary>
		protected override System.Nullable<RelativeForce> _targetRelativeForce { get { return _arg1 > 0 ? (RelativeForce)_arg1 : (System.Nullable<RelativeForce>)null; } }

		/// <summary>
		/// 射程最小間隔
		/// </summary>
		public override int MinRange { get { return _arg2; } }

		/// <summary>
		/// 射程最大間隔
		/// </summary>
		public override int MaxRange { get { return _arg3; } }

		/// <summary>
		/// ダメージ倍率
		/// </summary>
		protected override System.Nullable<float> _damageCoefficient { get { return _arg4 > 0 ? (System.Nullable<float>)((float)_arg4 / 100) : (System.Nullable<float>)null; } }

		/// <summary>
		/// 引き付ける対象のTypeを絞る
		/// </summary>
		private System.Nullable<TargetSelectType> _enemyTargetSelectType { get { return (0 < _arg5) ? (TargetSelectType)_arg5 : (System.Nullable<TargetSelectType>)null; } }

		/// <summary>
		/// 引き付ける地点の基準となる座標と敵の最接近する基準値を取得する
		/// </summary>
		private System.Nullable<int> _targetToRelativeDistance { get { return (0 < _arg6) ? _arg6 : (System.Nullable<int>)null; } }

		public override void PreProcess (IActionExecutor executor, IActionTarget[] targetCandidates)
		{
			base.PreProcess (executor, targetCandidates);
		}

		public override void Execute (IActionTargetFinder actionTargetFinder, IActionExecutor executor, IActionTarget[] targetCandidates)
		{
			// The cap of five is set only for the search on the next line. Right after it, the cap
			// goes back to this action's own cap, or to none when that is null.
			_rangeSearchable.MaxTargetNum = SELECT_MAX_TARGET_NUM;
			// GetTargets gathers candidates under that cap, and the helper then keeps only enemies
			// and narrows them by the select type.
			var targets = _getEnmeyForceActiveTargetByPosition(executor, GetTargets(actionTargetFinder, executor), _enemyTargetSelectType);
			_rangeSearchable.MaxTargetNum = _maxTargetNum == null ? (System.Nullable<int>)null : _maxTargetNum.Value;
			// An empty result ends the action with no move and no attack. This includes the case
			// where the fifth argument is zero or below, which gives no select type.
			if (targets.Length == 0) return;

			// Moving comes first, and then the same array goes to the multi-target attack.
			_attractedTargetMove(executor, targets);
			_attackable.AttackMulti(MainActionID, executor, targets, true);
		}

		/// <summary>
		/// 敵陣営のもっとも近いターゲットを取得（自分の陣営を除く全てリストの自分の近くにいるターゲットを取得する）
		/// </summary>
		/// <returns>The enmey force active target by position.</returns>
		/// <param name="executor">Executor.</param>
		/// <param name="targets">Targets.</param>
		/// <param name="selectType">Select type.</param>
		private IActionTarget[] _getEnmeyForceActiveTargetByPosition(IActionExecutor executor,IActionTarget[] targets,System.Nullable<TargetSelectType> selectType) {

			// Enemies are sorted by horizontal index, ascending when the executor is on the player
			// side and descending otherwise. Every candidate must have a grid position, because
			// reading Value on an empty one throws.
			IActionTarget[] sortedTargets = (executor.CurrentForce == Force.PLAYER) ? 
				targets.Where((t) => t.Force != executor.CurrentForce).OrderBy((t) => t.GetGridPosition().Value.HorizontalIndex).ToArray() :
				targets.Where((t) => t.Force != executor.CurrentForce).OrderByDescending((t) => t.GetGridPosition().Value.HorizontalIndex).ToArray();

			// With no select type, nothing is returned even when enemies are present.
			if(sortedTargets.Length == 0 || selectType == null) {
				return (new IActionTarget[0]);
			}
			NoRangeSearchable search = new NoRangeSearchable ();
			return search.GetEnemyForceActiveTargetrByPosition (sortedTargets,selectType.Value).ToArray();
		}

		/// <summary>
		/// 自身の位置に対象キャラクターを引き寄せる
		/// </summary>
		/// <param name="targets">Targets.</param>
		private void _attractedTargetMove (IActionExecutor executor,IActionTarget[] targets) {

			var relativeDistance = 0;
			var moveDir = Direction.Left;
			// Only the executor's facing sets the sign of the distance, while each target moves
			// along its own facing.
			var currentDir = executor.GetDirection ();

			foreach (var target in targets) {
				moveDir = target.GetDirection ();

				if (currentDir == Direction.Left) {
					// When the executor faces left at 9, a target at 3 gives 6, and a target at 11
					// behind it gives -2.
					relativeDistance = executor.GetGridPosition ().Value.HorizontalIndex - target.GetGridPosition ().Value.HorizontalIndex;
				} else if (currentDir == Direction.Right) {
					relativeDistance = target.GetGridPosition ().Value.HorizontalIndex - executor.GetGridPosition ().Value.HorizontalIndex;
				}

				// 基準座標との間隔が指定されている場合は、その間隔を残した位置に引き付ける
				if (_targetToRelativeDistance != null) {
					// A target farther than the set gap, on either side, is pulled until the gap is
					// left, and a nearer one stays. For example, a gap of 6 with 2 kept moves the
					// target 4 cells.
					if(Math.Abs(relativeDistance) > _targetToRelativeDistance.Value) {
						// Sign keeps the direction, so -5 with a gap of 2 becomes -3.
						relativeDistance -= Math.Sign(relativeDistance) * _targetToRelativeDistance.Value;
					} else {
						relativeDistance = 0;
					}
				}

				// The distance may be negative or zero, and it is passed to the jump move together
				// with the target's own facing.
				target.HorizontalMoveWithJump (moveDir, relativeDistance, 0.75f, 1f);
			}
		}
	}
}
