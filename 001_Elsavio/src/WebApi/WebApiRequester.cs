using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using MsgPack;
using MsgPack.Serialization;
using Elsavio.Core.WebApi.Response;
using Elsavio.GlobalModal;
using UniRx;
using UnityEngine;

namespace Elsavio.WebApi {
    public class WebApiRequester : IWebApiRequester {
        private readonly string _baseUrl;
        private Queue<Subject<Unit>> _requestTriggers = new Queue<Subject<Unit>>();
        private readonly TimeSpan DUE_TIME = TimeSpan.FromSeconds(10);

        public WebApiRequester() {
            _baseUrl = GlobalContainer.Config.WebApiHost + "/api/";
        }

        public IObservable<bool> LoginForUnityEditor(bool isLoadAll = true) {
            return string.IsNullOrEmpty(GlobalContainer.SessionID) ? Observable.Return(false) : Observable.Return(true);
        }

        private Dictionary<string, string> _headers {
            get {
                var headers = new Dictionary<string, string>();
                headers["x-device-os"] = SystemInfo.operatingSystem;
                headers["x-device-model"] = SystemInfo.deviceModel;
                #if UNITY_IOS
                headers["x-device-unique-identifier"] = "iOS";
                #else
                headers["x-device-unique-identifier"] = "Android";
                #endif
                headers["x-elsavio-app-version"] = "1.5.0";

                if (! string.IsNullOrEmpty(GlobalContainer.SessionID)) {
                    headers["x-elsavio-session-id"] = GlobalContainer.SessionID;
                }
                if (! string.IsNullOrEmpty(GlobalContainer.MasterVersion)) {
                    headers["x-elsavio-master-version"] = GlobalContainer.MasterVersion;
                }
                return headers;
            }
        }

        public IObservable<TRes> Get<TRes>(string path, bool canRetry = true) {
            return _request<TRes>(
                _baseUrl + path,
                url => ObservableWWW.GetWWW(url, _headers),
                canRetry
            );
        }

        public IObservable<TRes> Get<TReq, TRes>(string path, TReq requestParam, bool canRetry = true) {
            var queryParams = new StringBuilder();
            foreach (var propInfo in typeof(TReq).GetProperties()) {
                var param = propInfo.GetGetMethod().Invoke(requestParam, null);
                if (propInfo.PropertyType == typeof(uint[])) {
                    foreach (var id in (uint[])param) {
                        queryParams.Append(propInfo.Name + "=" + id + "&");
                    }
                } else {
                    queryParams.Append(propInfo.Name + "=" + param.ToString() + "&");    
                }
            }
            queryParams.Remove(queryParams.Length - 1, 1);
            return Get<TRes>(path + "?" + queryParams.ToString(), canRetry);
        }

        public IObservable<TRes> Post<TReq, TRes>(string path, TReq requestParam, bool canRetry = true) {
            var form = new WWWForm();
            foreach (var propInfo in typeof(TReq).GetProperties()) {
                var param = propInfo.GetGetMethod().Invoke(requestParam, null);
                if (propInfo.PropertyType == typeof(uint[])) {
                    foreach (var id in (uint[])param) {
                        form.AddField(propInfo.Name, id.ToString());
                    }
                } else if (propInfo.PropertyType == typeof(ushort[])) {
                    foreach (var id in (ushort[])param) {
                        form.AddField(propInfo.Name, id.ToString());
                    }
                } else {
                    form.AddField(propInfo.Name, param != null ? param.ToString() : "null");
                }
            }
            return Post<TRes>(path, form, canRetry);
        }

        public IObservable<T> Post<T>(string path, bool canRetry = true) {
            var form = new WWWForm();
            form.AddField("_d", 1);
            return Post<T>(path, form, canRetry);
        }

        public IObservable<T> Post<T>(string path, WWWForm form, bool canRetry = true) {
            return _request<T>(
                _baseUrl + path,
                url => ObservableWWW.PostWWW(url, form, _headers),
                canRetry
            );
        }

        private IObservable<T> _request<T>(string url, Func<string, IObservable<WWW>> requestAndGetBytes, bool canRetry) {
            GlobalContainer.Logger.Debug("[REQUEST]" + url);
            var request = _getRequestObservable<T>(url, requestAndGetBytes, canRetry);
            var trigger = new Subject<Unit>();
            _requestTriggers.Enqueue(trigger);
            var start = _requestTriggers.Count == 1 ? Observable.Return(Unit.Default) : trigger.AsObservable();
            return start.SelectMany(_ => request.PublishLast().RefCount())
                .Do(_ => {
                    _requestTriggers.Dequeue();
                    if (_requestTriggers.Count > 0) {
                        var next = _requestTriggers.Peek();
                        next.OnNext(Unit.Default);
                        next.OnCompleted();
                    }
                });
        }

        private class RedirectException : Exception
        {
            public RedirectException(string location)
            {
                this.Location = location;
            }

            public string Location { get; private set; }
        }

        private abstract class GlobalException : Exception {
            public abstract GlobalModalPanel GlobalModalPanel {
                get;
            }

            public virtual string MessageTextKey {
                get { return "Default"; }
            }

            public virtual object[] Parameters {
                get { return new object[] {}; }
            }
        }

        private class WWWErrorException : GlobalException {
            private bool _canRetry;
            public WWWErrorException(bool canRetry) {
                _canRetry = canRetry;
            }

            public override GlobalModalPanel GlobalModalPanel {
                get { return GlobalModalPanel.SystemErrorPanel; }
            }

            public override string MessageTextKey {
                get { return "ServerError"; }
            }

            public override object[] Parameters {
                get { return new object[] { _canRetry }; }
            }
        }

        private class TimeoutException : GlobalException {
            private bool _canRetry;

            public TimeoutException(bool canRetry) {
                _canRetry = canRetry;
            }

            public override GlobalModalPanel GlobalModalPanel {
                get { return GlobalModalPanel.SystemErrorPanel; }
            }

            public override string MessageTextKey {
                get { return "TimeOut"; }
            }

            public override object[] Parameters {
                get { return new object[] { _canRetry }; }
            }
        }

        private class MaintenanceException : GlobalException {
            private readonly UInt32 _openedAt;
            private readonly UInt32 _closedAt;
            private readonly string _officialWebsiteUrl;

            public MaintenanceException(uint openedAt, uint closedAt, string officialWebsiteUrl) {
                _openedAt = openedAt;
                _closedAt = closedAt;
                _officialWebsiteUrl = officialWebsiteUrl;
            }

            public override GlobalModalPanel GlobalModalPanel {
                get { return GlobalModalPanel.MaintenancePanel; }
            }

            public override object[] Parameters {
                get { return new object[] { _openedAt, _closedAt, _officialWebsiteUrl }; }
            }
        }

        private class BeforeMaintenanceException : MaintenanceException {
            public BeforeMaintenanceException(uint openedAt, uint closedAt, string officialWebsiteUrl) : base(openedAt, closedAt, officialWebsiteUrl) {                
            }

            public override GlobalModalPanel GlobalModalPanel {
                get { return GlobalModalPanel.BeforeMaintenancePanel; }
            }
        }

        private class InvalidAppVersionException : GlobalException {
            private readonly string _storeUrl;
            public InvalidAppVersionException(string appStoreUrl, string googlePlayUrl) {
                #if UNITY_IOS
                _storeUrl = appStoreUrl;
                #else
                _storeUrl = googlePlayUrl;
                #endif
            }

            public override GlobalModalPanel GlobalModalPanel {
                get { return GlobalModalPanel.InvalidAppVersionPanel; }
            }

            public override object[] Parameters {
                get { return new object[] { _storeUrl }; }
            }
        }

        private class InvalidMasterVersionException : GlobalException {
            public override GlobalModalPanel GlobalModalPanel {
                get { return GlobalModalPanel.InvalidMasterVersionPanel; }
            }
        }

        private class InvalidSessionException : GlobalException {
            public override GlobalModalPanel GlobalModalPanel {
                get { return GlobalModalPanel.InvalidSessionPanel; }
            }
        }

        private class OtherException : GlobalException {
            public override GlobalModalPanel GlobalModalPanel {
                get { return GlobalModalPanel.SystemErrorPanel; }
            }

            public override string MessageTextKey {
                get { return "ServerError"; }
            }
        }

        private IObservable<T> _getRequestObservable<T>(string url, Func<string, IObservable<WWW>> requestAndGetBytes, bool canRetry) {
            return requestAndGetBytes
            (url)
            .Do((WWW www) => { if (www.responseHeaders.ContainsKey("Location")) {
                                   throw new RedirectException(www.responseHeaders["Location"]);
                               }
            })
            .Timeout(DUE_TIME)
            .Select(www => _deserialize<T>(www))
            .Do(_ => GlobalContainer.Logger.Debug("[RESPONSE]" + url))
            .Catch((RedirectException error) => _getRequestObservable<T>(error.Location, requestAndGetBytes, canRetry))
            .Catch((System.TimeoutException error) => Observable.Throw<T>(new TimeoutException(canRetry)))
            .Catch((UniRx.WWWErrorException error) => Observable.Throw<T>(new WWWErrorException(canRetry)))
            .Catch((Exception error) => error is GlobalException ? Observable.Throw<T>(error) : Observable.Throw<T>(new OtherException()))
            .Catch((GlobalException error) =>
                GlobalContainer.GlobalModalHandler
                               .Open(error.GlobalModalPanel, canRetry, error.MessageTextKey, error.Parameters)
                               .SelectMany(
                                   globalModalEvent => {
                                       if (globalModalEvent.Command == GlobalModalCommand.Retry) {
                                           return _getRequestObservable<T>(url, requestAndGetBytes, canRetry);
                                       }
                                       _requestTriggers.Clear();
                                       return Observable.Throw<T>(error);
                                   }
                               ));
        }

        // バイナリデータからC#オブジェクトに変換
        private static T _deserialize<T>(WWW www) {
            ServerResponse<T> response;
            var serializer = SerializationContext.Default.GetSerializer<ServerResponse<T>>();

            using (var resultStream = new MemoryStream(www.bytes))
            {
                if (www.responseHeaders.ContainsKey("X-CRYPTO-TOKEN"))
                {
                    var computer = new Cysanor.Security.HashComputer();
                    if (computer.ComputeHash(resultStream) != www.responseHeaders["X-CRYPTO-HASH"])
                    {
                        Debug.LogError("Invalid Crypto Hash : " + www.url);
                        throw new OtherException();
                    }

                    var token = computer.ComputeHash(www.responseHeaders["X-CRYPTO-TOKEN"]);
                    var crypto = new Cysanor.Security.Cryptography(128);
                    response = serializer.UnpackSingleObject(crypto.DecryptBinary(resultStream, token));
                }
                else
                {
                    response = serializer.Unpack(resultStream);
                }
            }

            GlobalContainer.TimeHandler.SynchronizeWithServerTime(response.ServerUnixTime);

            if (response.GlobalError != null)
            {
                if (response.GlobalError.UnderMaintenance) {
                    throw new MaintenanceException(response.GlobalError.MaintenanceOpenedAt, response.GlobalError.MaintenanceClosedAt, response.GlobalError.OfficialWebsiteUrl);
                } else if (response.GlobalError.InvalidAppVersion) {
                    throw new InvalidAppVersionException(response.GlobalError.AppStoreUrl, response.GlobalError.GooglePlayUrl);
                } else if (response.GlobalError.InvalidMasterVersion) {
                    throw new InvalidMasterVersionException();
                } else if (response.GlobalError.SessionNotFound) {
                    throw new InvalidSessionException();
                } else if (response.GlobalError.SessionTimeout) {
                    throw new InvalidSessionException();
                } else {
                    throw new OtherException();
                }
            }
            return response.Content;
        }
    }
}
