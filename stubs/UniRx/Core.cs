// Stand-in for UniRx (not served): the core the operators build on (observers, disposables, the frame clock).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

namespace UniRx
{
    internal sealed class BooleanDisposable : ICancelable
    {
        Action dispose;

        public BooleanDisposable(Action dispose = null)
        {
            this.dispose = dispose;
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            var d = dispose;
            dispose = null;
            if (d != null) d();
        }
    }

    // Disposes every handle added, now or (once disposed) as they come.
    internal sealed class Disposables : IDisposable
    {
        readonly List<IDisposable> items = new List<IDisposable>();
        bool disposed;

        public void Add(IDisposable d)
        {
            if (disposed) d.Dispose();
            else items.Add(d);
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            foreach (var d in items.ToArray()) d.Dispose();
            items.Clear();
        }
    }

    // Sits between an operator and its observer: passes nothing after a terminal message or
    // disposal, and disposes the operator's upstream once it ends.
    internal sealed class Sink<T> : IObserver<T>, IDisposable
    {
        IObserver<T> observer;
        IDisposable upstream;
        bool disposed;

        public Sink(IObserver<T> observer)
        {
            this.observer = observer;
        }

        public void SetUpstream(IDisposable d)
        {
            if (disposed) d.Dispose();
            else upstream = d;
        }

        public void OnNext(T value)
        {
            var o = observer;
            if (o != null) o.OnNext(value);
        }

        public void OnError(Exception error)
        {
            var o = observer;
            if (o == null) return;
            observer = null;
            try { o.OnError(error); } finally { Dispose(); }
        }

        public void OnCompleted()
        {
            var o = observer;
            if (o == null) return;
            observer = null;
            try { o.OnCompleted(); } finally { Dispose(); }
        }

        public void Dispose()
        {
            observer = null;
            disposed = true;
            var u = upstream;
            upstream = null;
            if (u != null) u.Dispose();
        }
    }

    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;

        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe)
        {
            this.subscribe = subscribe;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var sink = new Sink<T>(observer);
            sink.SetUpstream(subscribe(sink) ?? new BooleanDisposable());
            return sink;
        }
    }

    internal sealed class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        readonly Action<Exception> onError;
        readonly Action onCompleted;
        internal bool Stopped;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            this.onNext = onNext;
            this.onError = onError;
            this.onCompleted = onCompleted;
        }

        public void OnNext(T value)
        {
            if (!Stopped) onNext(value);
        }

        public void OnError(Exception error)
        {
            if (Stopped) return;
            Stopped = true;
            onError(error);
        }

        public void OnCompleted()
        {
            if (Stopped) return;
            Stopped = true;
            onCompleted();
        }
    }

    // Time-based work runs on the engine's frame loop, measured by the real clock.
    internal static class Frames
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        public static double Now
        {
            get { return clock.Elapsed.TotalSeconds; }
        }

        // tick runs once a frame on the loop thread until it returns false, throws, or the handle is disposed.
        public static IDisposable Every(Func<bool> tick)
        {
            var handle = new BooleanDisposable();
            EngineLoop.EveryFrame(() =>
            {
                if (handle.IsDisposed) return false;
                var more = false;
                try { more = tick(); } finally { if (!more) handle.Dispose(); }
                return more;
            });
            return handle;
        }

        public static IDisposable After(TimeSpan due, Action action)
        {
            var at = Now + due.TotalSeconds;
            return Every(() =>
            {
                if (Now < at) return true;
                action();
                return false;
            });
        }

        public static IDisposable AfterFrames(int frames, Action action)
        {
            var at = Time.frameCount + frames;
            return Every(() =>
            {
                if (Time.frameCount < at) return true;
                action();
                return false;
            });
        }
    }

    // Runs Observable.FromCoroutine's routines on the engine's coroutine runner.
    internal sealed class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher instance;

        public static MainThreadDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MainThreadDispatcher>();
                }
                return instance;
            }
        }
    }
}
