/*
 * Differs from the base only by its Buff category; none of ActionEvent's Remove methods target
 * Buff, so they never strip it.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// ピキピコの強化の印。フックは基底のものだけ。
    /// </summary>
    public class PikiPikoAttribute : AbstractAttribute
    {
        public PikiPikoAttribute (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.Buff;
            }
        }
    }
}
