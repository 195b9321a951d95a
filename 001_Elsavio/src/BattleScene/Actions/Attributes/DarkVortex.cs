/*
 * For as long as it lasts, makes the target transparent and stopped, blocks its actions and state
 * transitions, and reports IsUntarget as true. A timer started in OnEnter deals magical damage to
 * the target each interval. OnExit undoes the transparency and the stop, disposes the timer and
 * removes the same factor values OnEnter added, so the two calls must come in pairs. Damage per
 * tick is the coefficient scaled by the second argument read as a percentage.
 */
using System;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.BattleScene.Actions.Roles;
using UniRx;

namespace Elsavio.BattleScene.Actions.Attributes
{
    public class DarkVortex : AbstractAttribute
    {
        const float TRANSPARENCY_DURATION = 0.8f;

        /// <summary>
        /// Holds the interval subscription made in OnEnter; it stays null until OnEnter runs and is
        /// disposed in OnExit.
        /// </summary>
        IDisposable _disposable;
        Damageable _damageable;
        readonly StateTransitionBlocker.Factor? _stateTransitionBlockerFactor;
        readonly ActionLimiter.Factor? _actionLimiterFactor;

        public DarkVortex (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
            // The damage source is built once, with a null first argument and the base class's
            // MagicalAttribute, and is reused on every tick.
            _damageable = new Damageable (
                null,
                MagicalAttribute
            );

            // While the attribute lasts, blocks the active-action and proceed state transitions
            // and limits all actions.
            _stateTransitionBlockerFactor = new StateTransitionBlocker.Factor () {
                ActiveAction = true,
                Proceed = true
            };
            _actionLimiterFactor = new ActionLimiter.Factor () {
                AllAction = true
            };
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.PlayTransparency (true, TRANSPARENCY_DURATION);
            target.TryToTransitToStop (false);

            // _arg1 is the interval period. The work is done in Do on each tick, and the empty
            // Subscribe is what starts the sequence.
            _disposable = SceneContainer.GetTimeHandler ()
                                        .Interval(_interval)
                                        .Do(t =>{
                ActionTargetingType[] actionTargetings = {
                                            ActionTargetingType.AttributeDamageOnTimeTrigger
                                        };
                // Each tick checks whether the target can be targeted for the executor's current
                // force under the damage-on-time trigger type, and a tick that fails deals no
                // damage.
                if (target.IsTargetable(Executor.CurrentForce, actionTargetings)) {
                    _buildActionEvent(target);
                }
            })
                                        .Subscribe ((_) => {});
            if (_stateTransitionBlockerFactor != null) {
                target.AddStateTransitionBlockerFactor ((StateTransitionBlocker.Factor)_stateTransitionBlockerFactor);
            }
            if (_actionLimiterFactor != null) {
                target.AddActionLimiterFactor ((ActionLimiter.Factor)_actionLimiterFactor);
            }
        }
        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.PlayTransparency (false, TRANSPARENCY_DURATION);
            target.TryToTransitFromStop (false);

            if (_disposable != null) {
                _disposable.Dispose ();
            }
            if (_stateTransitionBlockerFactor != null) {
                target.RemoveStateTransitionBlockerFactor ((StateTransitionBlocker.Factor)_stateTransitionBlockerFactor);
            }
            if (_actionLimiterFactor != null) {
                target.RemoveActionLimiterFactor ((ActionLimiter.Factor)_actionLimiterFactor);
            }
        }

        /// <summary>
        /// For example, a _coefficient of 200 and an _arg2 of 50 give 200 * 0.5 = 100.
        /// </summary>
        float _caluclateCoefficient ()
        {
            return _coefficient * _multiplyCoefficient;
        }

        /// <summary>
        /// The int cast truncates the product, so 150 * 0.33 = 49.5 reaches Damage as 49.
        /// </summary>
        void _buildActionEvent (IActionTarget target)
        {
            _damageable.Damage(
                null,
                Executor,
                target,
                false,
                (int)_caluclateCoefficient(),
                null,
                false
            );
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.DamageOnTime;
            }
        }
        int _interval{
            get {
                return _arg1;
            }
        }
        /// <summary>
        /// Reads _arg2 as a percentage: 100 leaves the coefficient as it is and 50 halves it.
        /// </summary>
        float _multiplyCoefficient{
            get {
                return _arg2 / 100f;
            }
        }
        public override bool IsUntarget {
            get {
                return true;
            }
        }
    }
}
