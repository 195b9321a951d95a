/*
 * Wraps Unity's Resources.LoadAsync in UniRx observables. LoadObjectFromResourceAsync yields the
 * loaded asset. LoadComponentFromResourceAsync builds on it and yields a scene copy of the loaded
 * prefab.
 */
using System.Collections;
using UniRx;
using UnityEngine;

namespace Elsavio.MonoBehaviours
{
    /// <summary>
    /// Resources からの非同期ロード。
    /// </summary>
    public static class Loader
    {
        public static IObservable<T> LoadObjectFromResourceAsync<T>(string path) where T : Object
        {
            // Defer delays the load until someone subscribes, and each subscription starts its own
            // request.
            return Observable.Defer(() =>
            {
                var request = Resources.LoadAsync<T>(path);
                // The `as` cast yields null if nothing was found at the path or the asset is not a
                // T.
                return Observable.FromCoroutine(() => _wait(request)).Select(_ => request.asset as T);
            });
        }

        /// <summary>
        /// プレハブをロードしてシーンに複製し、その T を返す。
        /// </summary>
        public static IObservable<T> LoadComponentFromResourceAsync<T>(string path) where T : Component
        {
            return LoadObjectFromResourceAsync<T>(path).Select(prefab => Object.Instantiate(prefab));
        }

        private static IEnumerator _wait(AsyncOperation operation)
        {
            // Yielding an AsyncOperation resumes the coroutine once the load finishes.
            yield return operation;
        }
    }
}
