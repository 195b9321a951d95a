/*
 * Blocks all actions from entry until exit and, unlike BreakableStun, never breaks early; it
 * counts as crowd control.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 掛かっている間、何も行動できない。
    /// </summary>
    public class Stun : AbstractAttribute
    {
        /// <summary>
        /// ActionLimiter removes factors by value, so each Stun must remove exactly once; otherwise
        /// other effects' identical factors would be removed.
        /// </summary>
        readonly ActionLimiter.Factor _factor = new ActionLimiter.Factor () { AllAction = true };

        public Stun (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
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

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.RemoveActionLimiterFactor (_factor);
        }
    }
}
