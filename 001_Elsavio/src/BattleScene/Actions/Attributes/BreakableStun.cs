/*
 * Adds an all-action limit on entry and lifts it at most once: either on the first positive HP
 * damage that came from an action, or on exit.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 行動できなくなるが、行動から HP ダメージを受けると解ける。
    /// </summary>
    public class BreakableStun : AbstractAttribute
    {
        readonly ActionLimiter.Factor _factor = new ActionLimiter.Factor () { AllAction = true };
        /// <summary>
        /// Prevents the factor from being removed twice; it is never reset, so a broken instance
        /// stays broken.
        /// </summary>
        bool _isBroken;

        public BreakableStun (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.CrowdControl;
            }
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.AddActionLimiterFactor (_factor);
        }

        public override void OnReceiveActionEvent (IActionTarget target, ActionEvent actionEvent)
        {
            // A null HPDamage compares false, and events not from an action, such as
            // ReductionGauge's, do not count.
            if (!_isBroken && actionEvent.IsFromAction && actionEvent.HPDamage > 0) {
                _isBroken = true;
                target.RemoveActionLimiterFactor (_factor);
            }
        }

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            // Skipped when already broken, because the factor was removed at that point.
            if (!_isBroken) {
                target.RemoveActionLimiterFactor (_factor);
            }
        }
    }
}
