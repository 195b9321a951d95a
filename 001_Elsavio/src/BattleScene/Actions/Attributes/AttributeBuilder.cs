/*
 * Turns a master attribute record into the matching battle attribute object. The class is chosen
 * by the record's ClassID, and the record and the coefficient are passed unchanged to that class's
 * constructor.
 */
using Elsavio.Core.WebApi.Response.Master;


namespace Elsavio.BattleScene.Actions.Attributes
{
    public class AttributeBuilder
    {
        public static IAttribute Build(Attribute data, float coefficient)
        {
            IAttribute attribute = null;
            // Ids 1 to 18 each map to exactly one class, and any other id matches no case. A null
            // record throws when its ClassID is read.
            switch (data.ClassID)
            {
                case 1: attribute = new StatusBoost(data, coefficient); break;
                case 2: attribute = new PeriodicDamage(data, coefficient); break;
                case 3: attribute = new LimitedShield(data, coefficient); break;
                case 4: attribute = new UnlimitedShield(data, coefficient); break;
                case 5: attribute = new SpeedChanger(data, coefficient); break;
                case 6: attribute = new StateTransitionBlock(data, coefficient); break;
                case 7: attribute = new AttributeShield(data, coefficient); break;
                case 8: attribute = new BreakableStun(data, coefficient); break;
                case 9: attribute = new Charm(data, coefficient); break;
                case 10: attribute = new Stun(data, coefficient); break;
                case 11: attribute = new StatusChanger(data, coefficient); break;
                case 12: attribute = new MissDamage(data, coefficient); break;
                case 13: attribute = new ReductionGauge(data, coefficient); break;
                case 14: attribute = new PikiPikoAttribute(data, coefficient); break;
                case 15: attribute = new Frog(data, coefficient); break;
                case 16: attribute = new Transparency(data, coefficient); break;
                case 17: attribute = new Untarget(data, coefficient); break;
                case 18: attribute = new DarkVortex(data, coefficient); break;
            }
            // An unknown ClassID returns null, so callers must check the result before using it.
            return attribute;
        }
    }
}
