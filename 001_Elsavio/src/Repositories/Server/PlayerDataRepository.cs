/*
 * Generic base for repositories that fetch an array from _url() + "Get" and keep it in _data as a
 * cache for later calls.
 */
using System;
using System.Collections.Generic;
using UniRx;
using Elsavio.WebApi;
using UniLinq;

namespace Elsavio.Repositories.Server
{
    public class PlayerDataRepository<T>
    {
        protected List<T> _data;
        protected IWebApiRequester _webApiRequester;

        /// <summary>
        /// Filters the full array by reading each element's "ID" property through reflection.
        /// uint.Equals(object) is true only for a boxed uint of equal value, and an empty or
        /// unmatched array yields default(T).
        /// </summary>
        virtual public IObservable<T> Get(uint id)
        {
            return GetAll().Select(ts => ts.Where(t => id.Equals(typeof(T).GetProperty("ID").GetValue(t, null))).FirstOrDefault());
        }

        /// <summary>
        /// After the first fetch, each call returns a fresh copy of the cached list; before that,
        /// it fetches and then copies what GetData stored.
        /// </summary>
        virtual public IObservable<T[]> GetAll()
        {
            if (_data != null)
            {
                return Observable.Return<T[]>(_data.ToArray());
            }

            return GetData().Select(_ => _data.ToArray());
        }

        virtual protected IObservable<T[]> GetData()
        {
            // Falls back to the global requester only when none is assigned, so a requester set
            // beforehand is kept.
            _webApiRequester = _webApiRequester ?? GlobalContainer.WebApiRequester;
            return _webApiRequester.Get<T[]>(_url() + "Get", true)
                .Do(data => _data = data.ToList());
        }

        virtual protected string _url()
        {
            // Empty by default, so the base path is just "Get"; subclasses return a prefix such as
            // "PlayerStatus/".
            return string.Empty;
        }
    }
}
