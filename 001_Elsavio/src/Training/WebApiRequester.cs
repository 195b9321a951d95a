/*
 * Requests the training list from the "Training/List" endpoint through the shared web API
 * requester and returns the response as an observable.
 */
using System;
using UniRx;
using Elsavio.Core.WebApi.Response.Training;

 namespace Elsavio.Training
{
    public class WebApiRequester
    {
        public static IObservable<ListResponse> List()
        {
            return GlobalContainer.WebApiRequester.Get<Elsavio.Core.WebApi.Response.Training.ListResponse>("Training/List", true);
        }

    }
}
