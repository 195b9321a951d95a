/*
 * On entry, sends the target one energy-damage event; it does nothing on exit, so the lost energy
 * is not given back.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 掛かったとき、相手のエナジーを最大値の係数 % だけ減らす。
    /// </summary>
    public class ReductionGauge : AbstractAttribute
    {
        public ReductionGauge (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.DeBuff;
            }
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            // Action ID null, IsFromAction false, level 0. Example: MaxEnergy 200 and coefficient
            // 30 give 60.
            target.ReceiveActionEvent (new ActionEvent (null, Executor, target, false, 0) {
                EnergyDamage = (int)(target.MaxEnergy * _coefficient / 100f)
            });
        }
    }
}
