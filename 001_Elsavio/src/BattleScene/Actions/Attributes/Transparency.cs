/*
 * Makes the target untargetable through IsUntarget. It plays the transparency visual on entry and
 * its reverse on exit, and is tagged Buff.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 透明になり、掛かっている間は相手の陣営の行動から狙われない。
    /// </summary>
    public class Transparency : AbstractAttribute
    {
        /// <summary>
        /// The same value is passed to PlayTransparency on entry and on exit.
        /// </summary>
        const float TRANSPARENCY_DURATION = 0.8f;

        public Transparency (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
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

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            // True on entry and false on exit, so the two calls pair up.
            target.PlayTransparency (true, TRANSPARENCY_DURATION);
        }

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.PlayTransparency (false, TRANSPARENCY_DURATION);
        }
    }
}
