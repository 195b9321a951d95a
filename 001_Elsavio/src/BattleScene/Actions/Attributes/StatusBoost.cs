/*
 * Raises one stat, chosen by Arg1, for the effect's lifetime. It is tagged Buff whatever the sign
 * of the coefficient.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 能力値 (Arg1 の種類) を係数 % だけ上げる。
    /// </summary>
    public class StatusBoost : AbstractAttribute
    {
        readonly StatusBooster.Factor _factor;

        public StatusBoost (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
            // The percent is truncated. Example: Arg1 1 with coefficient 12.9 gives Attack 12; an
            // Arg1 outside 1–3 changes nothing.
            _factor = _statusFactor (_arg1, (int)coefficient);
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.Buff;
            }
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.AddStatusBoosterFactor (_factor);
        }

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            // Removes the same stored factor that OnEnter added.
            target.RemoveStatusBoosterFactor (_factor);
        }
    }
}
