/*
 * Get and Post return a stream of RES, optionally sending a REQ parameter or a WWWForm.
 * LoginForUnityEditor returns a bool stream.
 */
using UniRx;
using Elsavio.Core.WebApi.Request;
using Elsavio.Core.WebApi.Response;
using UnityEngine;

namespace Elsavio.WebApi
{
    public interface IWebApiRequester
    {
        /// <summary>
        /// canRetry defaults to true. That default is compiled into each caller, so changing it
        /// means rebuilding the callers.
        /// </summary>
        IObservable<RES> Get<RES>(string path, bool canRetry = true);
        IObservable<RES> Get<REQ, RES>(string path, REQ requestParam, bool canRetry = true);
        IObservable<RES> Post<RES>(string path, bool canRetry = true);
        IObservable<RES> Post<REQ, RES>(string path, REQ requestParam, bool canRetry = true);
        IObservable<RES> Post<RES>(string path, WWWForm from, bool canRetry = true);
        IObservable<bool> LoginForUnityEditor(bool isLoadAll = true);
    }
}
