/*
 * Applies one stat change for the effect's lifetime: Arg1 picks the stat and Arg2 picks the
 * direction. Arg2 also decides between Buff and DeBuff.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 能力値 (Arg1 の種類) を係数 % だけ変える: Arg2 が正なら上げ (Buff)、そうでなければ下げる (DeBuff)。
    /// </summary>
    public class StatusChanger : AbstractAttribute
    {
        readonly StatusBooster.Factor _factor;

        public StatusChanger (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
            // Example: Arg1 2, Arg2 −1 and coefficient 10 give Armor −10 tagged DeBuff, so
            // RemoveDeBuffAttribute drops it.
            _factor = _statusFactor (_arg1, _arg2 > 0 ? (int)coefficient : -(int)coefficient);
        }

        public override AttributeType? AttributeType {
            get {
                return _arg2 > 0 ? Core.Game.Battle.AttributeType.Buff : Core.Game.Battle.AttributeType.DeBuff;
            }
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            // Added on entry and removed as the same stored factor on exit.
            target.AddStatusBoosterFactor (_factor);
        }

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.RemoveStatusBoosterFactor (_factor);
        }
    }
}
