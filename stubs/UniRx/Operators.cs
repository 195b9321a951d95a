// Stand-in for UniRx (not served): the operators the game chains.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static partial class Observable
    {
        public static IObservable<T> AsObservable<T>(this IObservable<T> source)
        {
            return Make<T>(o => source.Subscribe(o));
        }

        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector)
        {
            return Make<TR>(o => source.Subscribe(x =>
            {
                TR result;
                try { result = selector(x); }
                catch (Exception ex) { o.OnError(ex); return; }
                o.OnNext(result);
            }, o.OnError, o.OnCompleted));
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Make<T>(o => source.Subscribe(x =>
            {
                bool pass;
                try { pass = predicate(x); }
                catch (Exception ex) { o.OnError(ex); return; }
                if (pass) o.OnNext(x);
            }, o.OnError, o.OnCompleted));
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext)
        {
            return Make<T>(o => source.Subscribe(x =>
            {
                try { onNext(x); }
                catch (Exception ex) { o.OnError(ex); return; }
                o.OnNext(x);
            }, o.OnError, o.OnCompleted));
        }

        // Completes when the source and every inner sequence have completed.
        public static IObservable<TR> SelectMany<T, TR>(this IObservable<T> source, Func<T, IObservable<TR>> selector)
        {
            return Make<TR>(o =>
            {
                var group = new Disposables();
                var active = 1;
                Action done = () => { if (--active == 0) o.OnCompleted(); };
                group.Add(source.Subscribe(x =>
                {
                    IObservable<TR> inner;
                    try { inner = selector(x); }
                    catch (Exception ex) { o.OnError(ex); return; }
                    active++;
                    group.Add(inner.Subscribe(o.OnNext, o.OnError, done));
                }, o.OnError, done));
                return group;
            });
        }

        public static IObservable<TR> Zip<T1, T2, TR>(this IObservable<T1> first, IObservable<T2> second, Func<T1, T2, TR> resultSelector)
        {
            return Make<TR>(o =>
            {
                var q1 = new Queue<T1>();
                var q2 = new Queue<T2>();
                bool done1 = false, done2 = false;
                Action drain = () =>
                {
                    while (q1.Count > 0 && q2.Count > 0)
                    {
                        TR result;
                        try { result = resultSelector(q1.Dequeue(), q2.Dequeue()); }
                        catch (Exception ex) { o.OnError(ex); return; }
                        o.OnNext(result);
                    }
                    if ((done1 && q1.Count == 0) || (done2 && q2.Count == 0)) o.OnCompleted();
                };
                var group = new Disposables();
                group.Add(first.Subscribe(x => { q1.Enqueue(x); drain(); }, o.OnError, () => { done1 = true; drain(); }));
                group.Add(second.Subscribe(x => { q2.Enqueue(x); drain(); }, o.OnError, () => { done2 = true; drain(); }));
                return group;
            });
        }

        public static IObservable<TAccumulate> Scan<T, TAccumulate>(this IObservable<T> source, TAccumulate seed, Func<TAccumulate, T, TAccumulate> accumulator)
        {
            return Make<TAccumulate>(o =>
            {
                var acc = seed;
                return source.Subscribe(x =>
                {
                    try { acc = accumulator(acc, x); }
                    catch (Exception ex) { o.OnError(ex); return; }
                    o.OnNext(acc);
                }, o.OnError, o.OnCompleted);
            });
        }

        public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            // After the predicate fails, the source stays subscribed here; UniRx's TakeWhile
            // disposes its source subscription once it completes.
            return Make<T>(o => source.Subscribe(x =>
            {
                bool pass;
                try { pass = predicate(x); }
                catch (Exception ex) { o.OnError(ex); return; }
                if (pass) o.OnNext(x);
                else o.OnCompleted();
            }, o.OnError, o.OnCompleted));
        }

        public static IObservable<T> First<T>(this IObservable<T> source)
        {
            // After the first value, the source stays subscribed here; UniRx's First disposes its
            // source subscription once it completes.
            return Make<T>(o => source.Subscribe(x =>
            {
                o.OnNext(x);
                o.OnCompleted();
            }, o.OnError, () => o.OnError(new InvalidOperationException("sequence is empty"))));
        }

        public static IObservable<T> Last<T>(this IObservable<T> source)
        {
            return LastOf(source, true);
        }

        public static IObservable<T> LastOrDefault<T>(this IObservable<T> source)
        {
            return LastOf(source, false);
        }

        static IObservable<T> LastOf<T>(IObservable<T> source, bool required)
        {
            return Make<T>(o =>
            {
                var has = false;
                var last = default(T);
                return source.Subscribe(x => { has = true; last = x; }, o.OnError, () =>
                {
                    if (!has && required)
                    {
                        o.OnError(new InvalidOperationException("sequence is empty"));
                        return;
                    }
                    o.OnNext(last);
                    o.OnCompleted();
                });
            });
        }

        // Errors of type TException switch to the handler's sequence; others pass through.
        public static IObservable<T> Catch<T, TException>(this IObservable<T> source, Func<TException, IObservable<T>> errorHandler)
            where TException : Exception
        {
            return Make<T>(o =>
            {
                var group = new Disposables();
                group.Add(source.Subscribe(o.OnNext, ex =>
                {
                    var error = ex as TException;
                    if (error == null)
                    {
                        o.OnError(ex);
                        return;
                    }
                    IObservable<T> next;
                    try { next = errorHandler(error); }
                    catch (Exception ex2) { o.OnError(ex2); return; }
                    group.Add(next.Subscribe(o));
                }, o.OnCompleted));
                return group;
            });
        }

        public static IObservable<T> CatchIgnore<T, TException>(this IObservable<T> source, Action<TException> errorAction)
            where TException : Exception
        {
            return source.Catch((TException ex) =>
            {
                errorAction(ex);
                return Empty<T>();
            });
        }

        // An error of type TException is handed to onError, then the source is subscribed again after delay, without limit.
        public static IObservable<T> OnErrorRetry<T, TException>(this IObservable<T> source, Action<TException> onError, TimeSpan delay)
            where TException : Exception
        {
            return Make<T>(o =>
            {
                var group = new Disposables();
                Action subscribe = null;
                subscribe = () => group.Add(source.Subscribe(o.OnNext, ex =>
                {
                    var error = ex as TException;
                    if (error == null)
                    {
                        o.OnError(ex);
                        return;
                    }
                    try { onError(error); }
                    catch (Exception ex2) { o.OnError(ex2); return; }
                    group.Add(Frames.After(delay, subscribe));
                }, o.OnCompleted));
                subscribe();
                return group;
            });
        }

        // System.TimeoutException when no value comes within dueTime of the subscription or of the last value.
        public static IObservable<T> Timeout<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return Make<T>(o =>
            {
                var deadline = Frames.Now + dueTime.TotalSeconds;
                var group = new Disposables();
                group.Add(Frames.Every(() =>
                {
                    if (Frames.Now < deadline) return true;
                    o.OnError(new TimeoutException());
                    return false;
                }));
                group.Add(source.Subscribe(x =>
                {
                    deadline = Frames.Now + dueTime.TotalSeconds;
                    o.OnNext(x);
                }, o.OnError, o.OnCompleted));
                return group;
            });
        }

        // Values and the completion come dueTime later; an error comes at once.
        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return Make<T>(o =>
            {
                var queue = new Queue<KeyValuePair<double, Action>>();
                var group = new Disposables();
                group.Add(Frames.Every(() =>
                {
                    while (queue.Count > 0 && queue.Peek().Key <= Frames.Now) queue.Dequeue().Value();
                    return true;
                }));
                group.Add(source.Subscribe(
                    x => queue.Enqueue(new KeyValuePair<double, Action>(Frames.Now + dueTime.TotalSeconds, () => o.OnNext(x))),
                    o.OnError,
                    () => queue.Enqueue(new KeyValuePair<double, Action>(Frames.Now + dueTime.TotalSeconds, o.OnCompleted))));
                return group;
            });
        }

        // Each message is passed on at the start of the next frame, on the loop thread.
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source)
        {
            return Make<T>(o => source.Subscribe(
                x => EngineLoop.Post(() => o.OnNext(x)),
                ex => EngineLoop.Post(() => o.OnError(ex)),
                () => EngineLoop.Post(o.OnCompleted)));
        }

        public static IConnectableObservable<T> Publish<T>(this IObservable<T> source)
        {
            var subject = new Subject<T>();
            return new Connectable<T>(source, subject, subject);
        }

        public static IConnectableObservable<T> PublishLast<T>(this IObservable<T> source)
        {
            var subject = new AsyncSubject<T>();
            return new Connectable<T>(source, subject, subject);
        }

        // Connects on the first subscriber and disconnects when the last one leaves.
        public static IObservable<T> RefCount<T>(this IConnectableObservable<T> source)
        {
            var count = 0;
            IDisposable connection = null;
            return Make<T>(o =>
            {
                var subscription = source.Subscribe(o);
                if (++count == 1) connection = source.Connect();
                return new BooleanDisposable(() =>
                {
                    subscription.Dispose();
                    if (--count == 0) connection.Dispose();
                });
            });
        }

        sealed class Connectable<T> : IConnectableObservable<T>
        {
            readonly IObservable<T> source;
            readonly IObserver<T> input;
            readonly IObservable<T> output;
            IDisposable connection;

            public Connectable(IObservable<T> source, IObserver<T> input, IObservable<T> output)
            {
                this.source = source;
                this.input = input;
                this.output = output;
            }

            public IDisposable Connect()
            {
                if (connection == null)
                {
                    var subscription = source.Subscribe(input);
                    connection = new BooleanDisposable(() =>
                    {
                        subscription.Dispose();
                        connection = null;
                    });
                }
                return connection;
            }

            public IDisposable Subscribe(IObserver<T> observer)
            {
                return output.Subscribe(observer);
            }
        }
    }
}
