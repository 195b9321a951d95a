/*
 * Replaces the target's view with a frog view for as long as the attribute lasts. It also adds a
 * status factor that sets Armor to ARMOR_FORCE_PERCENT and a limiter that blocks all actions.
 * OnEnter adds both factors and subscribes to the asset factory's frog view build. OnExit disposes
 * that subscription, puts the original view back if a frog view is still held and the target is
 * alive, and removes the same factor instances.
 */
using System;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.WebApi.Response.Master;
using UniRx;

namespace Elsavio.BattleScene.Actions.Attributes
{
    public class Frog : AbstractAttribute
    {
        const int ARMOR_FORCE_PERCENT = 50;

        readonly StatusForceSetter.Factor _factor;
        readonly ActionLimiter.Factor _actionLimiterFactor;

        /// <summary>
        /// The frog view in use, or null. It is cleared when the view is stocked back to the
        /// factory, so a stocked view is never stocked twice or reset onto the target.
        /// </summary>
        ICharacterView _view;

        IDisposable _disposable;

        public Frog (Elsavio.Core.WebApi.Response.Master.Attribute data, float coefficient): base (data, coefficient)
        {
            _factor = new StatusForceSetter.Factor () {
                Armor = ARMOR_FORCE_PERCENT
            };
            _actionLimiterFactor = new ActionLimiter.Factor () {
                AllAction = true
            };
        }

        public override AttributeType? AttributeType {
            get {
                return Core.Game.Battle.AttributeType.CrowdControl;
            }
        }

        public override void OnEnter (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            target.AddStatusBreakerFactor (_factor);
            target.AddActionLimiterFactor (_actionLimiterFactor);
            // Disposing this subscription in OnExit stops a build that has not yet delivered from
            // attaching a frog view after exit.
            _disposable = assetFactory.BuildFrogView ().Subscribe ((view) => {
                _view = view;
                view.GetOnStockObservable().Subscribe ((_) => {
                    if (_view != null) {
                        assetFactory.StockFrogView (_view);
                        _view = null;
                    }
                });
                target.ChangeViewTemporarily (view);
            });
        }

        public override void OnExit (IActionTarget target, IAttributeAssetFactory assetFactory)
        {
            if (_disposable != null) {
                _disposable.Dispose ();
            }
            // A dead target keeps the frog view. A view already stocked (so _view is null) is not
            // reset.
            if (_view != null && (!target.IsDead)) {
                target.ResetView (_view);
            }
            target.RemoveStatusBreakerFactor (_factor);
            target.RemoveActionLimiterFactor (_actionLimiterFactor);
        }
    }
}
