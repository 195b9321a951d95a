/*
 * A shield whose HP comes from the coefficient. It soaks positive HP damage from each incoming
 * event until that HP is spent, and leaves energy damage untouched.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 係数ぶんの HP を持つ盾: 届いた HP ダメージをその HP が尽きるまで吸う。
    /// </summary>
    public class LimitedShield : AbstractAttribute
    {
        readonly AttributeHP _hp;

        public LimitedShield (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
            // Truncated: a coefficient of 120.7 gives 120 HP.
            _hp = new AttributeHP ((int)coefficient);
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.Shield;
            }
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            // Runs on each application, before any event reaches the shield.
            _hp.Reset ();
        }

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            _hp.Clean ();
        }

        public override void OnReceiveActionEvent (IActionTarget target, ActionEvent actionEvent)
        {
            if (actionEvent.HPDamage > 0 && _hp.Current > 0) {
                // Example: 150 damage on a 120 HP shield absorbs 120, leaving 30 damage and an
                // empty shield; later hits pass through.
                var absorbed = System.Math.Min (actionEvent.HPDamage.Value, _hp.Current);
                _hp.Damage (absorbed);
                actionEvent.HPDamage -= absorbed;
            }
        }
    }
}
