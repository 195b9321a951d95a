/*
 * Starts a repeating timer on entry and stops it on exit. On each tick, the target takes damage
 * while it stays targetable to the executor's current force.
 */
using System;
using Elsavio.Core.Game.Battle;
using Elsavio.BattleScene.Actions.Roles;
using UniRx;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// Arg1 秒ごとに、係数 × Arg2 % のダメージ (防御で減らない) を与える。
    /// </summary>
    public class PeriodicDamage : AbstractAttribute
    {
        readonly Damageable _damageable = new Damageable (null, null);
        IDisposable _disposable;

        public PeriodicDamage (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient) : base (data, coefficient)
        {
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.DamageOnTime;
            }
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            // Marks these ticks as periodic damage rather than an action for the targetability
            // check.
            ActionTargetingType[] actionTargetings = { ActionTargetingType.AttributeDamageOnTimeTrigger };
            _disposable = SceneContainer.GetTimeHandler ().Interval (_arg1).Subscribe (_ => {
                if (target.IsTargetable (Executor.CurrentForce, actionTargetings)) {
                    // Example: coefficient 200 and Arg2 25 give (int)(200 × 25 / 100) = 50 per
                    // tick. Executor must be set before OnEnter.
                    _damageable.Damage (null, Executor, target, false, (int)(_coefficient * _arg2 / 100f), null, false);
                }
            });
        }

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            // If OnExit runs without OnEnter, the handle is still null.
            if (_disposable != null) {
                _disposable.Dispose ();
            }
        }
    }
}
