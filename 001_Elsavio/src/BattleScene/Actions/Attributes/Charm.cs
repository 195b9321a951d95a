/*
 * Only reports the CrowdControl category and keeps the base no-op hooks, so
 * ActionEvent.RemoveCrowdControlAttribute can strip it.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 魅了: 掛かっている間、相手の陣営に味方する (キャラクターが CurrentForce で見る)。
    /// </summary>
    public class Charm : AbstractAttribute
    {
        public Charm (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.CrowdControl;
            }
        }
    }
}
