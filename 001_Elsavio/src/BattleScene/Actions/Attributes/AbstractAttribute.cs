/*
 * Base for status effects. It stores the master record and the coefficient, provides no-op hooks
 * and no category, and builds stat factors for subclasses, which add a factor in OnEnter and
 * remove the same one in OnExit.
 */
using Elsavio.Core.Game.Battle;
using Elsavio.Core.Game.Battle.Action.Damage;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// 状態効果の基底: マスタの引数 (Arg1〜Arg3) と係数 (行動のレベルで伸びた値) を持ち、フックは何もしない。
    /// 能力値を変える効果の Arg1 は能力の種類 (1 攻撃力、2 防御、3 速さ)。
    /// </summary>
    public abstract class AbstractAttribute : IAttribute
    {
        protected const DamageAttribute MagicalAttribute = DamageAttribute.Magical;

        protected readonly Elsavio.Core.WebApi.Response.Master.Attribute _data;
        /// <summary>
        /// Already scaled by the action's level; subclasses often truncate it to int.
        /// </summary>
        protected readonly float _coefficient;

        protected AbstractAttribute(Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient)
        {
            _data = data;
            _coefficient = coefficient;
        }

        public float Duration { get { return _data.Duration; } }
        public IActionExecutor Executor { get; set; }
        protected int _arg1 { get { return _data.Arg1; } }
        protected int _arg2 { get { return _data.Arg2; } }
        protected int _arg3 { get { return _data.Arg3; } }

        /// <summary>
        /// Null means none of ActionEvent's Remove methods can drop the effect.
        /// </summary>
        public virtual AttributeType? AttributeType { get { return null; } }
        public virtual bool IsUntarget { get { return false; } }

        public virtual void OnEnter(IActionTarget target, IAttributeAssetFactory assetFactory)
        {
        }

        public virtual void OnExit(IActionTarget target, IAttributeAssetFactory assetFactory)
        {
        }

        public virtual void OnReceiveActionEvent(IActionTarget target, ActionEvent actionEvent)
        {
        }

        protected StatusBooster.Factor _statusFactor(int statusKind, int percent)
        {
            // Only the field chosen by statusKind gets the percent, and kinds outside 1–3 give an
            // all-zero factor. Example: kind 2 with 15 gives Armor 15.
            return new StatusBooster.Factor
            {
                Attack = statusKind == 1 ? percent : 0,
                Armor = statusKind == 2 ? percent : 0,
                Speed = statusKind == 3 ? percent : 0,
            };
        }
    }
}
