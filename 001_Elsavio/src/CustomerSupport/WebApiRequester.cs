/*
 * Wraps an email address and a message in a private request object and posts it to the customer
 * support endpoint through the shared web API requester, returning the response as an observable.
 */
using System;
using Elsavio.Core.WebApi.Response.CustomerSupport;
using UniRx;

namespace Elsavio.CustomerSupport
{
	public class WebApiRequester
	{
		class CreateTicketRequest
		{
			public string Email { get; set; }
			public string Message { get; set; }
		}

		public static IObservable<CreateTicketResponse> CreateTicket(string email, string message)
		{
			var request = new CreateTicketRequest()
			{
				Email = email,
				Message = message,
			};

			return GlobalContainer.WebApiRequester.Post<CreateTicketRequest, CreateTicketResponse>("CustomerSupport/CreateTicket", request);
		}
	}
}
