/*
 * Master data loaded through an IWebApiRequester as a stream, with a cache flag and ClearCache.
 */
using UniRx;
using Elsavio.WebApi;

namespace Elsavio.Master
{
    public interface IMaster
    {
        bool ShouldBeCached { get; }

        IObservable<IMaster> Load(IWebApiRequester webApiRequester);
        void ClearCache();
    }
}
