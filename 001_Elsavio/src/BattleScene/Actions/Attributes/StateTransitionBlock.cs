/*
 * Adds a state-transition block factor while applied and removes it on exit; the effect counts as
 * crowd control.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// Arg1 が正ならアクティブスキルを、Arg2 が正なら前進を封じる。
    /// </summary>
    public class StateTransitionBlock : AbstractAttribute
    {
        /// <summary>
        /// Built once, so OnExit removes exactly what OnEnter added.
        /// </summary>
        readonly StateTransitionBlocker.Factor _factor;

        public StateTransitionBlock (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
            // Arg1 and Arg2 are read independently. If both are zero or less, the factor blocks
            // nothing; the coefficient is ignored.
            _factor = new StateTransitionBlocker.Factor () {
                ActiveAction = _arg1 > 0,
                Proceed = _arg2 > 0
            };
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.CrowdControl;
            }
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.AddStateTransitionBlockerFactor (_factor);
        }

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.RemoveStateTransitionBlockerFactor (_factor);
        }
    }
}
