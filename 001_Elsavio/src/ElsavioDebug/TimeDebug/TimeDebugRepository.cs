/*
 * Fetches the debug time setting from the TimeDebug/Get endpoint as an observable, passing true as
 * the requester's second argument.
 */
using UniRx;
using Elsavio;

namespace ElsavioDebug.TimeDebug
{
    /// <summary>
    /// デバッグ用のサーバ時刻 (ずらした時刻) を読む。デバッグビルドでだけ使う。
    /// </summary>
    public class TimeDebugRepository
    {
        public IObservable<Elsavio.Core.WebApi.Response.Debug.TimeDebug> Get()
        {
            return GlobalContainer.WebApiRequester.Get<Elsavio.Core.WebApi.Response.Debug.TimeDebug>("TimeDebug/Get", true);
        }
    }
}
