// Stand-in for UniRx (not served): the Observable factories and the Subscribe forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace UniRx
{
    public static partial class Observable
    {
        /// <summary>
        /// Every factory here builds its observable through Make, so each subscriber gets a Sink
        /// that ends after one terminal message. Time and frame work runs on the per-frame ticker
        /// from Frames, Start runs on a worker thread, and coroutines run on the dispatcher object.
        /// </summary>
        internal static IObservable<T> Make<T>(Func<IObserver<T>, IDisposable> subscribe)
        {
            return new AnonymousObservable<T>(subscribe);
        }

        public static IObservable<T> Return<T>(T value)
        {
            return Make<T>(o =>
            {
                o.OnNext(value);
                o.OnCompleted();
                return null;
            });
        }

        public static IObservable<T> Empty<T>()
        {
            return Make<T>(o =>
            {
                o.OnCompleted();
                return null;
            });
        }

        public static IObservable<T> Throw<T>(Exception error)
        {
            return Make<T>(o =>
            {
                o.OnError(error);
                return null;
            });
        }

        public static IObservable<T> Defer<T>(Func<IObservable<T>> observableFactory)
        {
            return Make<T>(o =>
            {
                IObservable<T> source;
                try { source = observableFactory(); }
                catch (Exception ex) { source = Throw<T>(ex); }
                return source.Subscribe(o);
            });
        }

        // The function runs on a worker thread, as UniRx's default scheduler for Start does.
        public static IObservable<T> Start<T>(Func<T> function)
        {
            return Make<T>(o =>
            {
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    T value;
                    try { value = function(); }
                    catch (Exception ex) { o.OnError(ex); return; }
                    o.OnNext(value);
                    o.OnCompleted();
                });
                return null;
            });
        }

        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Make<long>(o => Frames.After(dueTime, () =>
            {
                o.OnNext(0);
                o.OnCompleted();
            }));
        }

        public static IObservable<long> Interval(TimeSpan period)
        {
            return Make<long>(o =>
            {
                long count = 0;
                var next = Frames.Now + period.TotalSeconds;
                return Frames.Every(() =>
                {
                    if (Frames.Now >= next)
                    {
                        next += period.TotalSeconds;
                        o.OnNext(count++);
                    }
                    return true;
                });
            });
        }

        /// <summary>
        /// frameCountType is ignored, so this always counts Update frames, whereas UniRx can also
        /// count FixedUpdate or EndOfFrame.
        /// </summary>
        public static IObservable<long> TimerFrame(int dueTimeFrameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return Make<long>(o => Frames.AfterFrames(dueTimeFrameCount, () =>
            {
                o.OnNext(0);
                o.OnCompleted();
            }));
        }

        /// <summary>
        /// frameCountType is ignored, so this waits one Update frame whatever kind is asked for.
        /// </summary>
        public static IObservable<Unit> NextFrame(FrameCountType frameCountType = FrameCountType.Update)
        {
            return Make<Unit>(o => Frames.AfterFrames(1, () =>
            {
                o.OnNext(Unit.Default);
                o.OnCompleted();
            }));
        }

        // The routine runs on the engine's coroutine runner; one Unit comes when it ends.
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine, bool publishEveryYield = false)
        {
            return Make<Unit>(o =>
            {
                var cancel = new BooleanDisposable();
                MainThreadDispatcher.Instance.StartCoroutine(RunCoroutine(coroutine(), o, cancel, publishEveryYield));
                return cancel;
            });
        }

        static IEnumerator RunCoroutine(IEnumerator routine, IObserver<Unit> observer, ICancelable cancel, bool publishEveryYield)
        {
            while (!cancel.IsDisposed)
            {
                bool moved;
                try { moved = routine.MoveNext(); }
                catch (Exception ex) { observer.OnError(ex); yield break; }
                if (!moved)
                {
                    if (!publishEveryYield) observer.OnNext(Unit.Default);
                    observer.OnCompleted();
                    yield break;
                }
                if (publishEveryYield) observer.OnNext(Unit.Default);
                yield return routine.Current;
            }
        }

        // A micro coroutine only yields null: it steps once a frame.
        public static IObservable<T> FromMicroCoroutine<T>(Func<IObserver<T>, CancellationToken, IEnumerator> coroutine)
        {
            return Make<T>(o =>
            {
                var cancel = new BooleanDisposable();
                var routine = coroutine(o, new CancellationToken(cancel));
                var ticker = Frames.Every(() => !cancel.IsDisposed && routine.MoveNext());
                return new BooleanDisposable(() => { cancel.Dispose(); ticker.Dispose(); });
            });
        }

        public static IObservable<T[]> WhenAll<T>(params IObservable<T>[] sources)
        {
            return WhenAll((IEnumerable<IObservable<T>>)sources);
        }

        // The last value of each source, in the sources' order, once all have completed.
        public static IObservable<T[]> WhenAll<T>(IEnumerable<IObservable<T>> sources)
        {
            return Make<T[]>(o =>
            {
                var list = sources.ToArray();
                var values = new T[list.Length];
                var remaining = list.Length;
                var group = new Disposables();
                if (remaining == 0)
                {
                    o.OnNext(values);
                    o.OnCompleted();
                }
                for (var i = 0; i < list.Length; i++)
                {
                    var index = i;
                    group.Add(list[i].Subscribe(x => values[index] = x, o.OnError, () =>
                    {
                        if (--remaining > 0) return;
                        o.OnNext(values);
                        o.OnCompleted();
                    }));
                }
                return group;
            });
        }

        public static IObservable<T> Merge<T>(IEnumerable<IObservable<T>> sources)
        {
            return Make<T>(o =>
            {
                var group = new Disposables();
                var active = 1;
                Action done = () => { if (--active == 0) o.OnCompleted(); };
                foreach (var source in sources)
                {
                    active++;
                    group.Add(source.Subscribe(o.OnNext, o.OnError, done));
                }
                done();
                return group;
            });
        }

        public static IObservable<T> Concat<T>(this IEnumerable<IObservable<T>> sources)
        {
            return Make<T>(o =>
            {
                var e = sources.GetEnumerator();
                var group = new Disposables();
                Action next = null;
                next = () =>
                {
                    if (!e.MoveNext())
                    {
                        o.OnCompleted();
                        return;
                    }
                    group.Add(e.Current.Subscribe(o.OnNext, o.OnError, next));
                };
                next();
                return group;
            });
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return Subscribe(source, _ => { }, Rethrow, () => { });
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return Subscribe(source, onNext, Rethrow, () => { });
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return Subscribe(source, onNext, onError, () => { });
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return Subscribe(source, onNext, Rethrow, onCompleted);
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            var observer = new AnonymousObserver<T>(onNext, onError, onCompleted);
            var subscription = source.Subscribe(observer);
            return new BooleanDisposable(() =>
            {
                observer.Stopped = true;
                subscription.Dispose();
            });
        }

        // A subscription without onError rethrows the error, as UniRx does.
        static void Rethrow(Exception error)
        {
            throw error;
        }
    }

    public static class DisposableExtensions
    {
        // Disposed when the object is destroyed (at once if it already is).
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null)
            {
                disposable.Dispose();
                return disposable;
            }
            gameObject.Destroyed += () => disposable.Dispose();
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            if (gameObjectComponent == null)
            {
                disposable.Dispose();
                return disposable;
            }
            return AddTo(disposable, gameObjectComponent.gameObject);
        }
    }
}
