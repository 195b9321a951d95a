/*
 * Deals energy-based ratio damage whose ratio shrinks when the buddy character is absent.
 * PreProcess builds the RatioDamageable from the state, attribute map, hit effect, sound and
 * level, and Execute relies on that instance. GetTargets and Execute both go through a
 * ZoaSearchable seeded with the buddy ID from _arg1.
 */
using Elsavio.BattleScene.Actions.Roles;
using Elsavio.Core.WebApi.Response.Master;
using UniLinq;

namespace Elsavio.BattleScene.Actions
{
    public class ZoaEnergyAction : AbstractAction
    {
        private ZoaSearchable _zoaSearchable;
        /// <summary>
        /// It is created in PreProcess rather than the constructor, so each PreProcess call
        /// rebuilds it with the attribute map of that moment.
        /// </summary>
        private RatioDamageable _ratioDamageable;

        public ZoaEnergyAction(Action data) : base(data)
        {
            _zoaSearchable = new ZoaSearchable
            {
                BuddyCharacterID = _buddyCharacterID
            };
        }

        private uint _buddyCharacterID
        {
            get { return (uint)this._arg1; }
        }

        private float _noBuddyRatio
        {
            get { return this._arg2 / 100f; }
        }

        public override void PreProcess(IActionExecutor executor, IActionTarget[] targetCandidates)
        {
            this._ratioDamageable = new RatioDamageable(_targetStateId, _getAttributeIdToLevelDrivenAttributeParamMap(), _hitCharacterEffectId, _hitSoundId, Level);
        }

        public override IActionTarget[] GetTargets(IActionTargetFinder actionTargetFinder, IActionExecutor executor)
        {
            return this._zoaSearchable.Search(actionTargetFinder, executor, GetTargetingTypes()).ToArray();
        }

        public override void Execute(IActionTargetFinder actionTargetFinder, IActionExecutor executor, IActionTarget[] targets)
        {
            // Targets are passed through FilterTargets with the executor's current force before
            // the damage is applied.
            this._ratioDamageable.RatioDamageMulti(
                MainActionID,
                executor,
                _zoaSearchable.FilterTargets(actionTargetFinder, targets, executor.CurrentForce, GetTargetingTypes()),
                true,
                null,
                _getEnergyDamageRatio()
                );
        }

        private float _getEnergyDamageRatio()
        {
            var par = this._zoaSearchable.IsBuddy ? 1.0f : this._noBuddyRatio;
            // Level-driven param 1 is a percentage times the buddy factor: param 1 = 150 with no
            // buddy and _arg2 = 50 gives 1.5 × 0.5 = 0.75.
            return ((float)this._getLevelDrivenParam1() / 100.0f) * par;
        }
    }
}
