/*
 * Differs from the base only by IsUntarget and the Buff tag; unlike Transparency, it plays no
 * visual on entry or exit.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 掛かっている間、相手の陣営の行動から狙われない。
    /// </summary>
    public class Untarget : AbstractAttribute
    {
        public Untarget (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.Buff;
            }
        }

        public override bool IsUntarget {
            get {
                return true;
            }
        }
    }
}
