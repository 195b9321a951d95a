/*
 * While applied, zeroes any positive HP damage in events reaching the target; unlike
 * LimitedShield, it has no HP to run out. Energy damage and effects pass through.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 掛かっている間、届いた HP ダメージをすべて防ぐ。
    /// </summary>
    public class UnlimitedShield : AbstractAttribute
    {
        public UnlimitedShield (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.Shield;
            }
        }

        public override void OnReceiveActionEvent (IActionTarget target, ActionEvent actionEvent)
        {
            // Null or non-positive HP damage is left unchanged.
            if (actionEvent.HPDamage > 0) {
                actionEvent.HPDamage = 0;
            }
        }
    }
}
