// Stand-in for UniRx (not served): ObservableWWW over the engine's WWW, polled once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    /// <summary>
    /// Each request starts when it is subscribed to and is then polled once a frame. A failed
    /// request ends in a WWWErrorException that carries only the error text, whereas UniRx's
    /// exception also exposes the WWW and its status code.
    /// </summary>
    public static class ObservableWWW
    {
        public static IObservable<WWW> GetWWW(string url, Dictionary<string, string> headers = null, IProgress<float> progress = null)
        {
            return Fetch(() => headers == null ? new WWW(url) : new WWW(url, null, headers), progress, www => www);
        }

        public static IObservable<WWW> PostWWW(string url, WWWForm content, Dictionary<string, string> headers = null, IProgress<float> progress = null)
        {
            return Fetch(() =>
            {
                var all = new Dictionary<string, string>(content.headers);
                if (headers != null)
                {
                    foreach (var pair in headers) all[pair.Key] = pair.Value;
                }
                return new WWW(url, content.data, all);
            }, progress, www => www);
        }

        public static IObservable<AssetBundle> LoadFromCacheOrDownload(string url, int version, IProgress<float> progress = null)
        {
            return Fetch(() => WWW.LoadFromCacheOrDownload(url, version), progress, www => www.assetBundle);
        }

        // The request starts on subscription; the result or a WWWErrorException comes on a later frame.
        static IObservable<T> Fetch<T>(Func<WWW> start, IProgress<float> progress, Func<WWW, T> result)
        {
            return Observable.Make<T>(o =>
            {
                var www = start();
                var reported = -1f;
                var finished = false;
                var poll = Frames.Every(() =>
                {
                    if (progress != null && www.progress != reported)
                    {
                        reported = www.progress;
                        progress.Report(reported);
                    }
                    if (!www.isDone) return true;
                    finished = true;
                    if (!string.IsNullOrEmpty(www.error))
                    {
                        o.OnError(new WWWErrorException(www));
                        return false;
                    }
                    o.OnNext(result(www));
                    o.OnCompleted();
                    return false;
                });
                return new BooleanDisposable(() =>
                {
                    poll.Dispose();
                    if (!finished) www.Dispose();
                });
            });
        }
    }

    public class WWWErrorException : Exception
    {
        public WWWErrorException(WWW www) : base(www.error)
        {
        }
    }
}
