/*
 * Carries what one action delivers to one target. Damage fields are nullable, and checks such as
 * HPDamage > 0 are false when they are null. The effect list is built separately from a
 * level-scaled ID-to-value map, and the Remove methods then filter that list by category.
 */
using System.Collections.Generic;
using Elsavio.BattleScene.Actions.Attributes;
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 行動が一人の相手に届けるもの: ダメージ (HP、エナジー)、相手を移す状態、状態効果。相手に掛かっている効果が
    /// 受け取る前に書き換えることがある (盾が吸う、AttributeShield が効果を打ち消す)。
    /// </summary>
    public class ActionEvent
    {
        public ActionEvent(uint? actionId, IActionExecutor executor, IActionTarget target, bool isFromAction, ushort actionLevel)
        {
            ActionID = actionId;
            Executor = executor;
            Target = target;
            IsFromAction = isFromAction;
            ActionLevel = actionLevel;
        }

        public uint? ActionID { get; private set; }
        public IActionExecutor Executor { get; private set; }
        public IActionTarget Target { get; private set; }
        /// <summary>行動から来たか (継続ダメージなどの効果から来たものは false)。</summary>
        public bool IsFromAction { get; private set; }
        public ushort ActionLevel { get; private set; }
        /// <summary>
        /// Null means no HP damage; shields change only positive values.
        /// </summary>
        public int? HPDamage { get; set; }
        public int? EnergyDamage { get; set; }
        public TargetStateID? TargetStateID { get; set; }
        public uint? HitSoundID { get; set; }
        /// <summary>相手に掛ける状態効果 (SetAttributeIDToLevelDrivenAttributeparamMap が作るまで null)。</summary>
        public List<IAttribute> Attributes { get; private set; }

        /// <summary>
        /// キャラクターマスタの状態効果を、表の値を係数として作る (作れない ClassID のものは無し)。行動した者が効果の主になる。
        /// </summary>
        public void SetAttributeIDToLevelDrivenAttributeparamMap(Dictionary<uint, float> attributeIdToLevelDrivenAttributeParamMap)
        {
            var master = GlobalContainer.MasterManager.CharacterMaster;
            // Replaces any earlier list; entries follow the map's enumeration order.
            Attributes = new List<IAttribute>();
            foreach (var pair in attributeIdToLevelDrivenAttributeParamMap)
            {
                // Each map value becomes the effect's coefficient, for example a shield's HP or a
                // boost's percent.
                var attribute = AttributeBuilder.Build(master.GetAttribute(pair.Key), pair.Value);
                if (attribute == null) continue;
                // Effects act for this event's executor; for example, periodic damage checks
                // targets against its current force.
                attribute.Executor = Executor;
                Attributes.Add(attribute);
            }
        }

        public void RemoveCrowdControlAttribute()
        {
            _remove(AttributeType.CrowdControl);
        }

        public void RemoveDamageOnTimeAttribute()
        {
            _remove(AttributeType.DamageOnTime);
        }

        public void RemoveDeBuffAttribute()
        {
            _remove(AttributeType.DeBuff);
        }

        private void _remove(AttributeType type)
        {
            // Attributes must be built first, because this throws on a null list.
            Attributes.RemoveAll(a => a.AttributeType == type);
        }
    }
}
