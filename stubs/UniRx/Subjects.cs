// Stand-in for UniRx (not served): Unit, Subject, ScheduledNotifier, CancellationToken.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public struct Unit
    {
        public static Unit Default
        {
            get { return default(Unit); }
        }
    }

    public struct CancellationToken
    {
        readonly ICancelable source;

        internal CancellationToken(ICancelable source)
        {
            this.source = source;
        }

        public bool IsCancellationRequested
        {
            get { return source != null && source.IsDisposed; }
        }
    }

    public sealed class Subject<T> : IObservable<T>, IObserver<T>, IDisposable
    {
        List<IObserver<T>> observers = new List<IObserver<T>>();
        bool stopped;
        Exception error;

        public void OnNext(T value)
        {
            ThrowIfDisposed();
            if (stopped) return;
            foreach (var o in observers.ToArray()) o.OnNext(value);
        }

        public void OnError(Exception error)
        {
            // A null error is handed on to the observers as an ArgumentNullException, and the
            // subject stops. In UniRx and Rx.NET, OnError(null) throws ArgumentNullException to
            // the caller instead and the subject keeps running.
            Stop(error ?? new ArgumentNullException("error"));
        }

        public void OnCompleted()
        {
            Stop(null);
        }

        void Stop(Exception e)
        {
            ThrowIfDisposed();
            if (stopped) return;
            stopped = true;
            error = e;
            var os = observers.ToArray();
            observers.Clear();
            foreach (var o in os)
            {
                if (e != null) o.OnError(e);
                else o.OnCompleted();
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            ThrowIfDisposed();
            if (stopped)
            {
                if (error != null) observer.OnError(error);
                else observer.OnCompleted();
                return new BooleanDisposable();
            }
            observers.Add(observer);
            return new BooleanDisposable(() => { if (observers != null) observers.Remove(observer); });
        }

        public void Dispose()
        {
            observers = null;
        }

        void ThrowIfDisposed()
        {
            if (observers == null) throw new ObjectDisposedException("Subject");
        }
    }

    // Keeps the last value and hands it, with the completion, to current and later observers.
    internal sealed class AsyncSubject<T> : IObservable<T>, IObserver<T>
    {
        readonly Subject<T> live = new Subject<T>();
        bool done, hasValue;
        T last;
        Exception error;

        public void OnNext(T value)
        {
            if (done) return;
            hasValue = true;
            last = value;
        }

        public void OnError(Exception e)
        {
            if (done) return;
            done = true;
            error = e;
            live.OnError(e);
        }

        public void OnCompleted()
        {
            if (done) return;
            done = true;
            if (hasValue) live.OnNext(last);
            live.OnCompleted();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (!done) return live.Subscribe(observer);
            if (error != null)
            {
                observer.OnError(error);
            }
            else
            {
                if (hasValue) observer.OnNext(last);
                observer.OnCompleted();
            }
            return new BooleanDisposable();
        }
    }

    // Report reaches the subscribers at once, on the reporting thread.
    public class ScheduledNotifier<T> : IObservable<T>, IProgress<T>
    {
        readonly Subject<T> trigger = new Subject<T>();

        public void Report(T value)
        {
            trigger.OnNext(value);
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return trigger.Subscribe(observer);
        }
    }
}
