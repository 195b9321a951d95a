/*
 * Wraps the push notification endpoints: a POST that stores the device identifier, a GET for the
 * notification settings, and a POST that saves target and time flags and returns the same settings
 * shape as the GET.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UniRx;
using LitJson;
using Elsavio.Core.Game.Player;
using Elsavio.Core.Game.PushNotification;
using Elsavio.Core.WebApi.Response.PushNotification;

namespace Elsavio.PushNotification
{
	/// <summary>
	/// プッシュ通知へのWebAPIリクエスター
	/// </summary>
	class WebApiRequester
	{
		public static IObservable<SetIdentifierResponse> SetIdentifier(ClientPlatform clientPlatform, string identifier)
		{
			// The platform enum is sent as a byte.
			var request = new SetIdentifierRequest
			{
				ClientPlatform = (byte)clientPlatform,
				Identifier     = identifier
			};

			return GlobalContainer.WebApiRequester.Post<SetIdentifierRequest, SetIdentifierResponse>("PushNotification/SetIdentifier", request, true);
		}

		public static IObservable<GetConfigResponse> GetConfig()
		{
			return GlobalContainer.WebApiRequester.Get<GetConfigResponse>("PushNotification/GetConfig", true);
		}

		public static IObservable<GetConfigResponse> Configure(IEnumerable<TargetFlag> targetFlags, IEnumerable<TimeFlag> timeFlags)
		{
			// Each flag is sent as its ushort value. ToArray reads both sequences here, so an
			// empty sequence gives an empty array, and a null one makes Select throw
			// ArgumentNullException.
			var request = new ConfigureRequest
			{
				TargetFlags = targetFlags.Select(targetFlag => (ushort)targetFlag).ToArray(),
				TimeFlags   = timeFlags.Select(timeFlag => (ushort)timeFlag).ToArray()
			};

			return GlobalContainer.WebApiRequester.Post<ConfigureRequest, GetConfigResponse>("PushNotification/Configure", request, true);
		}

		class SetIdentifierRequest
		{
			public byte   ClientPlatform { get; set; }
			public string Identifier     { get; set; }
		}

		class ConfigureRequest
		{
			public ushort[] TargetFlags { get; set; }
			public ushort[] TimeFlags   { get; set; }
		}
	}
}
