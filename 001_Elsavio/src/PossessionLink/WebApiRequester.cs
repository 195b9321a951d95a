/*
 * Builds a GET request to the possession link endpoint from a category and ID and returns the
 * server reply as an observable.
 */
using System;
using UniRx;
using LitJson;
using Elsavio.Core.Game.Possession;
using Elsavio.Core.WebApi.Response.PossessionLink;

namespace Elsavio.PossessionLink
{
	/// <summary>
	/// 紐づきへのWebAPIリクエスター
    /// </summary>
	public class WebApiRequester
	{
		public static IObservable<GetLinksResponse> GetLinks(PossessionCategory possessionCategory, uint possessionId)
		{
			// The category enum is sent as its byte value next to the ID.
			var request = new GetLinksRequest
			{
				PossessionCategory = (byte)possessionCategory,
				PossessionID       = possessionId
			};

			return GlobalContainer.WebApiRequester.Get<GetLinksRequest, GetLinksResponse>("PossessionLink/GetLinks", request, true);
		}

		class GetLinksRequest
		{
			public byte PossessionCategory { get; set; }
			public uint PossessionID       { get; set; }
		}
	}
}
