/*
 * Physical-damage role. Each hit is the executor's Attack times the damage coefficient, sent
 * through Damageable so the target's Armor reduces it.
 */
using System.Collections.Generic;
using Elsavio.Core.Game.Battle.Action.Damage;

namespace Elsavio.BattleScene.Actions.Roles
{
    /// <summary>
    /// 攻撃の役割: 行動するキャラクターの攻撃力に倍率を掛けた物理ダメージを与える。
    /// </summary>
    public class Attackable : Damageable
    {
        public Attackable(float? damageCoefficient, TargetStateID? targetStateId, Dictionary<uint, float> attributeIdToLevelDrivenAttributeParamMap, uint? hitCharacterEffectId, uint? hitSoundId, ushort actionLevel)
            : base(damageCoefficient, DamageAttribute.Physical, targetStateId, attributeIdToLevelDrivenAttributeParamMap, hitCharacterEffectId, hitSoundId, actionLevel)
        {
        }

        public void Attack(uint? actionId, IActionExecutor executor, IActionTarget target, bool isEventFromAction = true)
        {
            // Example: Attack 200 with coefficient 1.5 gives 300 before armor. A null coefficient
            // counts as 1, the int cast truncates toward zero, and no energy damage is passed.
            Damage(actionId, executor, target, isEventFromAction, (int)(executor.Attack * (_damageCoefficient ?? 1f)), null);
        }

        public void AttackMulti(uint? actionId, IActionExecutor executor, IEnumerable<IActionTarget> targets, bool isEventFromAction = true)
        {
            // Targets are copied into a list first, so a lazy sequence is enumerated only once,
            // before any hit is dealt.
            foreach (var target in new List<IActionTarget>(targets))
            {
                Attack(actionId, executor, target, isEventFromAction);
            }
        }
    }
}
