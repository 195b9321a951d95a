/*
 * Builds one ActionEvent per hit and hands it to the target's ReceiveActionEvent. The event
 * carries HP damage, energy damage, the target state, the hit sound and any level-driven attribute
 * parameters. Only HP damage can be reduced by the target's defense; energy damage passes through
 * as given.
 */
using System.Collections.Generic;
using Elsavio.Core.Game.Battle.Action.Damage;

namespace Elsavio.BattleScene.Actions.Roles
{
    /// <summary>
    /// ダメージを与える役割。ダメージ、相手の状態、状態効果を一つの ActionEvent にして相手に渡す。
    /// 属性のあるダメージは相手の防御 (物理は Armor、魔法は MagicalResistance、どちらも %) で減る。
    /// 当たったときのエフェクトは描画側のもので、ここでは何も描かない。
    /// </summary>
    public class Damageable
    {
        /// <summary>
        /// Protected so that Attackable can scale the executor's Attack with it.
        /// </summary>
        protected readonly float? _damageCoefficient;
        private readonly DamageAttribute? _damageAttribute;
        private readonly uint? _hitSoundId;
        /// <summary>
        /// Copied into every ActionEvent this role builds.
        /// </summary>
        private readonly ushort _actionLevel;

        public Damageable(float? damageCoefficient, DamageAttribute? damageAttribute, TargetStateID? targetStateId = null, Dictionary<uint, float> attributeIdToLevelDrivenAttributeParamMap = null, uint? hitCharacterEffectId = null, uint? hitSoundId = null, ushort actionLevel = 0)
        {
            _damageCoefficient = damageCoefficient;
            _damageAttribute = damageAttribute;
            TargetStateID = targetStateId;
            AttributeIDToLevelDrivenAttributeParamMap = attributeIdToLevelDrivenAttributeParamMap;
            _hitSoundId = hitSoundId;
            _actionLevel = actionLevel;
        }

        public TargetStateID? TargetStateID { get; set; }
        public Dictionary<uint, float> AttributeIDToLevelDrivenAttributeParamMap { get; set; }

        public void Damage(uint? actionId, IActionExecutor executor, IActionTarget target, bool isEventFromAction, int? hpDamage, int? energyDamage, bool isReducible = true)
        {
            var actionEvent = new ActionEvent(actionId, executor, target, isEventFromAction, _actionLevel)
            {
                HPDamage = hpDamage.HasValue && isReducible ? _reduce(target, hpDamage.Value) : hpDamage,
                EnergyDamage = energyDamage,
                TargetStateID = TargetStateID,
                HitSoundID = _hitSoundId,
            };
            // A null or empty map is not set on the event.
            if (AttributeIDToLevelDrivenAttributeParamMap != null && AttributeIDToLevelDrivenAttributeParamMap.Count > 0)
            {
                actionEvent.SetAttributeIDToLevelDrivenAttributeparamMap(AttributeIDToLevelDrivenAttributeParamMap);
            }
            target.ReceiveActionEvent(actionEvent);
        }

        private int _reduce(IActionTarget target, int damage)
        {
            // Damage with no attribute is never reduced.
            if (_damageAttribute == null) return damage;
            var cut = _damageAttribute == DamageAttribute.Physical ? target.Armor : target.MagicalResistance;
            // The defense percentage is clamped to 0..100. Example: 300 damage against Armor 25
            // gives 300 * 75 / 100 = 225, and Armor 120 gives 0. Integer division truncates, so 7
            // damage at 50 gives 3. A negative defense counts as 0.
            return damage * (100 - System.Math.Min(100, System.Math.Max(0, cut))) / 100;
        }
    }
}
