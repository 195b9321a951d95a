/*
 * Exposes the event summary fetch as an observable Get on Event/GetSummaries that sends no request
 * object.
 */
using System;
using UniRx;
using Elsavio.Core.WebApi.Response.Event;

namespace Elsavio.Event
{
    public class WebApiRequester
    {
        public static IObservable<GetSummariesResponse> GetSummaries()
        {
            return GlobalContainer.WebApiRequester.Get<GetSummariesResponse>
                ("Event/GetSummaries", true);
        }
    }
}
