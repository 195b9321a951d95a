/*
 * Runs a jump attack on enemies around one chosen grid, then moves forward, attacks that same area
 * again and walks back to its starting column. PreProcess resets the counters, builds the range
 * searcher from the action arguments and picks the centre grid. Execute is called repeatedly, and
 * its call count decides which step runs. Both attacks search from the centre grid fixed in
 * PreProcess. Attribute effects and the target state go only to the attack whose number equals
 * _arg8.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Elsavio.Grid;
using Elsavio.BattleScene.Actions.Roles;

namespace Elsavio.BattleScene.Actions
{
	/// <summary>
	/// ツキヨ アクティブスキル
	/// </summary>
	public class TsukiyoActiveAction : AbstractRangeAttack
	{
		/// <summary>
		/// Execute()を実行した回数
		/// </summary>
		private int _executeNum;

		/// <summary>
		/// 攻撃回数
		/// </summary>
		private int _attackNum;

		/// <summary>
		/// 攻撃範囲の中心グリッド
		/// </summary>
		private GridPosition _centerGrid;

		/// <summary>
		/// 攻撃範囲計算用のRangeSearchable
		/// </summary>
		private RangeSearchable _attackRangeSearchable;

		/// <summary>
		/// 攻撃範囲の中心ターゲット
		/// </summary>
		private IActionTarget _centerTarget;

		/// <summary>
		/// ActionExecutorアクション開始時の横位置インデックス
		/// </summary>
		private ushort _originalHorizontalIndex;

		public TsukiyoActiveAction(Core.WebApi.Response.Master.Action data) : base (data)
		{
			// NOP
		}
	
		/// <summary>
		/// ターゲットの相対勢力
		/// </summary>
		protected override RelativeForce? _targetRelativeForce
		{
			get
			{
				// An _arg1 of zero or below gives null, so no force filter is set.
				return _arg1 > 0
					? (RelativeForce?)_arg1
					: null;
			}
		}

		/// <summary>
		/// 攻撃範囲の下限
		/// </summary>
		public override int MinRange
		{
			get { return _arg2; }
		}

		/// <summary>
		/// 攻撃範囲の上限
		/// </summary>
		public override int MaxRange
		{
			get { return _arg3; }
		}

		/// <summary>
		/// ダメージ補正
		/// </summary>
		protected override float? _damageCoefficient
		{
			get
			{
				// Stored as a percentage. For example, 150 gives 1.5, while 0 or below gives null.
				return _arg4 > 0
					? (float?)_arg4 / 100f
					: null;
			}
		}

		/// <summary>
		/// 攻撃対象を取得する範囲の下限
		/// </summary>
		private int _attackMinRange
		{
			get { return _arg5; }
		}

		/// <summary>
		/// 攻撃対象を取得する範囲の上限
		/// </summary>
		private int _attackMaxRange
		{
			get { return _arg6; }
		}

		/// <summary>
		/// エフェクトのタイプ
		/// </summary>
		protected override ActionEffectType? _actionEffectType
		{
			get
			{
				return _arg7 > 0
					? (ActionEffectType?)_arg7
					: null;
			}
		}

		/// <summary>
		/// 効果付与の対象となる攻撃の回数
		/// </summary>
		private byte? _attackAttributeAndTargetStateIdNum
		{
			// Counts from 1 and is compared with _attackNum, so 2 means the second _attack call.
			get { return _arg8 > 0 ? (byte?)_arg8 : null; }
		}

		public override void PreProcess(IActionExecutor executor, IActionTarget[] targetCandidates)
		{
			base.PreProcess(executor, targetCandidates);
			// Resetting here makes Execute's step numbering and the effect-bearing attack count
			// start again from 1 on each use.
			_executeNum = 0;
			_attackNum = 0;
			_attackRangeSearchable = new RangeSearchable()
			{
				Force = RelativeForce.Enemy,
				MinRange = _attackMinRange,
				MaxRange = _attackMaxRange,
				MaxTargetNum = _maxTargetNum != null
					? (int?)_maxTargetNum.Value
					: null,
				SortType = _targetSortType,
			};
			// This must run before orderInLayer below, because it sets _centerTarget.
			_setCenterTarget(executor, targetCandidates);

			// ジャンプ開始時のアクター表示
			int orderInLayer = _centerTarget == null
				? executor.GetOrderInLayerWithView()
				: _centerTarget.GetOrderInLayerWithView();
			_tryActionViewAppearance(_centerGrid, executor.GetGridPosition().Value, executor.GetDirection(), this.AnimationName, orderInLayer);
		}

		public override void Execute(IActionTargetFinder actionTargetFinder, IActionExecutor executor, IActionTarget[] targetCandidates)
		{
			_executeNum++;
			// Step 1 attacks, step 2 starts the forward move, step 3 waits and step 4 attacks
			// again. The last two trigger indexes handle the move back.
			if(_executeNum == 1)
			{
				// ジャンプ中の攻撃
				_attack(actionTargetFinder, executor);
			}
			else if(_executeNum == 2)
			{
				// 攻撃位置に移動
				
				// 移動完了時の横方向位置
				_originalHorizontalIndex = executor.GetGridPosition().Value.HorizontalIndex;
				
				// Takes as long as the gap between the second and third trigger times.
				executor.GoStraight(_forwardDuration);
			}
			else if(_executeNum == 3)
			{
				// 移動中
			}
			else if(_executeNum == 4)
			{
				_attack(actionTargetFinder, executor);
			}
			else if(_executeNum == _animation.TriggerTimes.Length - 1)
			{
				// 元の位置に移動
				int backwardGridCount = _originalHorizontalIndex - executor.GetGridPosition().Value.HorizontalIndex;
				if(executor.GetDirection() == Direction.Left)
				{
					backwardGridCount *= -1;
				}
				if(backwardGridCount != 0)
				{
					executor.HorizontalMove((short)backwardGridCount, _backwardDuration, false);
				}
			}
			else if(_executeNum == _animation.TriggerTimes.Length)
			{
				// no op
			}
		}

		/// <summary>
		/// 攻撃範囲の中心を決める
		/// </summary>
		/// <param name="executor">Executor.</param>
		/// <param name="targets">Target candidates.</param>
		private void _setCenterTarget(IActionExecutor executor, IActionTarget[] targets)
		{
			// 向きに応じて横方向のインデックスの並びを逆にする
			if(executor.GetDirection() == Direction.Right)
			{
				// Facing right picks the candidate with the highest horizontal index, and facing
				// left the lowest. With no candidates the result is null and the centre falls back
				// to the executor's own grid.
				_centerTarget = targets.OrderByDescending(t => t.GetGridPosition().Value.HorizontalIndex).FirstOrDefault();
			}
			else
			{
				_centerTarget = targets.OrderBy(t => t.GetGridPosition().Value.HorizontalIndex).FirstOrDefault();
			}
			
			_centerGrid = _centerTarget == null
				? executor.GetGridPosition().Value
				: _centerTarget.GetGridPosition().Value;
		}

		/// <summary>
		/// 回数に応じて、使用するAttackableのパラメータを適宜切り替えて攻撃をする
		/// </summary>
		/// <param name="actionTargetFinder">Action target finder.</param>
		/// <param name="executor">Executor.</param>
		private void _attack(IActionTargetFinder actionTargetFinder, IActionExecutor executor)
		{
			_attackNum++;
			
			// 攻撃
			if(_attackAttributeAndTargetStateIdNum.HasValue)
			{
				// The effects are set on the matching attack and cleared on the others. When _arg8
				// is unset, whatever _attackable already holds is left as it is.
				_attackable.AttributeIDToLevelDrivenAttributeParamMap = _attackAttributeAndTargetStateIdNum.Value == _attackNum
					? _getAttributeIdToLevelDrivenAttributeParamMap()
					: null;
				_attackable.TargetStateID = _attackAttributeAndTargetStateIdNum.Value == _attackNum
					? _targetStateId
					: null;
			}
			IEnumerable<IActionTarget> targets = _attackRangeSearchable.GetTargetsByRange(
				actionTargetFinder, GetTargetingTypes(), _centerGrid, executor.GetDirection(), executor.CurrentForce);
			_attackable.AttackMulti(MainActionID, executor, targets);
		}

		/// <summary>
		/// 前進アニメーションの再生時間
		/// </summary>
		private float _forwardDuration
		{
			// The time between the second and third trigger times.
			get { return _animation.TriggerTimes[2] - _animation.TriggerTimes[1]; }
		}

		/// <summary>
		/// 後退アニメーションの再生時間
		/// </summary>
		private float _backwardDuration
		{
			get
			{
				// The time between the last two trigger times.
				return
					_animation.TriggerTimes[_animation.TriggerTimes.Length - 1]
					- _animation.TriggerTimes[_animation.TriggerTimes.Length - 2];
			}
		}
	}
}
