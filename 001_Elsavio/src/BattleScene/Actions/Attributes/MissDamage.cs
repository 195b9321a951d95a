/*
 * A debuff attribute that adds nothing beyond reporting the DeBuff type; all other behavior comes
 * from AbstractAttribute.
 */
using System;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.WebApi.Response.Master;
using UniRx;

namespace Elsavio.BattleScene.Actions.Attributes
{
    public class MissDamage : AbstractAttribute
    {
        public MissDamage (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.DeBuff;
            }
        }
    }
}
