// Stand-in for UniRx (not served): the triggers of UniRx.Triggers the game uses.
using System;
using UnityEngine;

namespace UniRx.Triggers
{
    public static class ObservableTriggerExtensions
    {
        // One Unit and the completion when the component's GameObject is destroyed.
        public static IObservable<Unit> OnDestroyAsObservable(this Component component)
        {
            if (component == null || component.gameObject == null) return Observable.Return(Unit.Default);
            var gameObject = component.gameObject;
            return Observable.Make<Unit>(o =>
            {
                var subscription = new BooleanDisposable();
                Action handler = () =>
                {
                    if (subscription.IsDisposed) return;
                    o.OnNext(Unit.Default);
                    o.OnCompleted();
                };
                gameObject.Destroyed += handler;
                return new BooleanDisposable(() =>
                {
                    subscription.Dispose();
                    gameObject.Destroyed -= handler;
                });
            });
        }
    }
}
