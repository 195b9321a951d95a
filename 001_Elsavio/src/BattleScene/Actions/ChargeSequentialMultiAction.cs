/*
 * Range attack that a ChargeActable drives trigger by trigger: some triggers move the executor
 * forward, and the rest hit whatever is in range at that moment.
 */
using System.Linq;
using Elsavio.BattleScene.Actions.Roles;

namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 突進して続けざまに攻撃する行動: ForwardIndex 番目の発動で相手の手前まで前へ出て、ほかの発動ごとに射程内の相手を
    /// 攻撃する。Arg1 射程の下限、Arg2 上限、Arg3 ダメージ倍率 (%)。
    /// </summary>
    public abstract class ChargeSequentialMultiAction : AbstractRangeAttack
    {
        protected ChargeActable _chargeActable;

        protected ChargeSequentialMultiAction(Core.WebApi.Response.Master.Action data) : base(data)
        {
        }

        public override int MinRange { get { return _arg1; } }
        public override int MaxRange { get { return _arg2; } }
        /// <summary>
        /// Arg3 150 gives 1.5; 0 or less gives null.
        /// </summary>
        protected override float? _damageCoefficient { get { return _arg3 > 0 ? _arg3 / 100f : (float?)null; } }

        public override void PreProcess(IActionExecutor executor, IActionTarget[] targetCandidates)
        {
            base.PreProcess(executor, targetCandidates);
            // A fresh ChargeActable is made for each use, so its forward schedule starts over;
            // calling Execute before PreProcess would fail.
            _chargeActable = new ChargeActable();
        }

        public override void Execute(IActionTargetFinder actionTargetFinder, IActionExecutor executor, IActionTarget[] targets)
        {
            if (_chargeActable.NextIsForward())
            {
                executor.GoStraight(0f);
                return;
            }
            // Targets are searched again rather than taken from the passed list, so the hits
            // follow the executor's new position after it charges.
            _attackable.AttackMulti(MainActionID, executor, GetTargets(actionTargetFinder, executor));
        }
    }
}
