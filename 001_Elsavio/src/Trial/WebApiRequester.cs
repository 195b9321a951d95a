/*
 * Requests the trial list from the "Trial/List" endpoint through the shared web API requester and
 * returns the response as an observable.
 */
using System;
using UniRx;
using Elsavio.Core.WebApi.Response.Trial;

namespace Elsavio.Trial
{
    public class WebApiRequester
    {
        public static IObservable<ListResponse> List()
        {
            return GlobalContainer.WebApiRequester.Get<ListResponse>("Trial/List", true);
        }

    }
}
