/*
 * Applies a speed factor for the effect's lifetime, adding it on entry and removing the same
 * stored factor on exit.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 行動の速さを係数 % だけ変える: Arg1 が正なら速め (Buff)、そうでなければ遅らせる (DeBuff)。
    /// </summary>
    public class SpeedChanger : AbstractAttribute
    {
        readonly StatusBooster.Factor _factor;

        public SpeedChanger (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
            // Kind 3 is speed. Example: coefficient 20.5 with Arg1 0 gives Speed −20 and the
            // DeBuff category.
            _factor = _statusFactor (3, _arg1 > 0 ? (int)coefficient : -(int)coefficient);
        }

        public override AttributeType? AttributeType {
            get {
                // Uses the same Arg1 test as the factor's sign, so a speed-up is a Buff that
                // ActionEvent's DeBuff removal leaves in place.
                return _arg1 > 0 ? Core.Game.Battle.AttributeType.Buff : Core.Game.Battle.AttributeType.DeBuff;
            }
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.AddStatusBoosterFactor (_factor);
        }

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.RemoveStatusBoosterFactor (_factor);
        }
    }
}
