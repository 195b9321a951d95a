/*
 * Removes chosen kinds of attributes from an action event passed to it. Master-data arguments one
 * to three each switch on one removal: crowd control, damage over time and debuffs. Any mix of
 * them can be on at once.
 */
using System;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.WebApi.Response.Master;
using UniRx;

namespace Elsavio.BattleScene.Actions.Attributes
{
    public class AttributeShield : AbstractAttribute
    {
        public AttributeShield (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
        }
        public override void OnReceiveActionEvent (IActionTarget target, ActionEvent actionEvent)
        {
            // An event whose Attributes collection is null is left as it is, and none of the
            // removals run.
            if (actionEvent.Attributes !=null) {
                if (_isRemoveCrowdControl) {
                    actionEvent.RemoveCrowdControlAttribute ();
                };
                if (_isRemoveDamageOnTime) {
                    actionEvent.RemoveDamageOnTimeAttribute ();
                };
                if (_isRemoveDeBuff) {
                    actionEvent.RemoveDeBuffAttribute ();
                };
            }
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.Shield;
            }
        }

        /// <summary>
        /// Any positive argument turns the removal on, while zero or a negative value turns it off.
        /// For example, _arg1 = 1 strips crowd control and _arg1 = 0 keeps it.
        /// </summary>
        bool _isRemoveCrowdControl {
            get {
                return _arg1 > 0;
            }
        }

        bool _isRemoveDamageOnTime {
            get {
                return _arg2 > 0;
            }
        }
        bool _isRemoveDeBuff {
            get {
                return _arg3 > 0;
            }
        }
    }
}
