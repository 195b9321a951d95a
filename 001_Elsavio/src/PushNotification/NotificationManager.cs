/*
 * Registers for push messages on construction. Once the messaging client yields an identifier, it
 * is posted to the server.
 */
using System;
using UniRx;
using Elsavio.Cache;
using Cysanor.Unity.PushNotification;
using Dbg = System.Diagnostics.Debug;

namespace Elsavio.PushNotification
{
	/// <summary>
	/// プッシュ通知のマネージャークラス
	/// </summary>
	public class NotificationManager
	{
		private static readonly string _productNumber = "<GCM_SENDER_ID>";

		public NotificationManager()
		{
			var cloudMessaging = new Cysanor.Unity.PushNotification.CloudMessaging(_productNumber);
			cloudMessaging.Initialize(
				new Cysanor.Unity.PushNotification.PushNotificationCommandHandlerBuilder()
			);

			cloudMessaging.GetIdentifier()
						  .Subscribe(NotificationManager.RemoteRegistrationSucceeded);
		}

		public static void RemoteRegistrationFailed(string error)
		{
		}

		public static void RemoteRegistrationSucceeded(string identifier)
		{
			// The platform sent with the identifier is fixed to Android here.
			var clientPlatform = Elsavio.Core.Game.Player.ClientPlatform.Android;

			// Subscribe with no handlers only starts the request; its reply is dropped.
			WebApiRequester.SetIdentifier(clientPlatform, identifier)
						   .Subscribe();
		}

	}
}
