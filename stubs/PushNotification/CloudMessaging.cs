// Stand-in for the maker's push library (Cysanor.Unity.PushNotification): registering hands back this device's identifier, nothing is pushed.
using System;
using UniRx;
using UnityEngine;

namespace Cysanor.Unity.PushNotification
{
    /// <summary>
    /// プッシュ通知サービスへの端末登録。Initialize の後、GetIdentifier がこの端末の識別子を一度流す。
    /// </summary>
    public class CloudMessaging
    {
        private readonly string _senderId;
        private PushNotificationCommandHandlerBuilder _commandHandlerBuilder;

        public CloudMessaging(string senderId)
        {
            _senderId = senderId;
        }

        public void Initialize(PushNotificationCommandHandlerBuilder commandHandlerBuilder)
        {
            _commandHandlerBuilder = commandHandlerBuilder;
        }

        public IObservable<string> GetIdentifier()
        {
            if (_commandHandlerBuilder == null)
            {
                return Observable.Throw<string>(new InvalidOperationException("CloudMessaging(" + _senderId + ") is not initialized"));
            }
            return Observable.Return(SystemInfo.deviceUniqueIdentifier);
        }
    }
}
