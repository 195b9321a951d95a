/*
 * Wraps the present box endpoints: a GET that lists presents, a POST that receives chosen presents
 * by ID, and a POST that receives them all at once, each returning the reply as an observable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using LitJson;
using Elsavio.Core.WebApi.Response.PresentBox;

namespace Elsavio.PresentBox
{
	/// <summary>
	/// プレゼント箱へのWebAPIリクエスター
    /// </summary>
	public class WebApiRequester
	{
		public static IObservable<ListResponse> List()
		{
			return GlobalContainer.WebApiRequester.Get<ListResponse>("PresentBox/List", true);
		}

		public static IObservable<ReceiveResponse> Receive(IEnumerable<uint> presentBoxIds)
		{
			// ToArray reads the IDs here, so a lazy sequence is enumerated once before sending.
			var request = new ReceiveRequest
				{
					PresentBoxIDs = presentBoxIds.ToArray()
				};

			return GlobalContainer.WebApiRequester.Post<ReceiveRequest, ReceiveResponse>("PresentBox/Receive", request, true);
		}

		public static IObservable<ReceiveResponse> ReceiveCollectively()
		{
			return GlobalContainer.WebApiRequester.Post<ReceiveResponse>("PresentBox/ReceiveCollectively", true);
		}

		class ReceiveRequest
		{
			public uint[] PresentBoxIDs { get; set; }
		}
	}
}
