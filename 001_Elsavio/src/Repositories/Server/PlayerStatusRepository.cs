/*
 * Fetches single player statuses: Get() reads the caller's own status, and Get(uint) posts an ID
 * to "PlayerStatus/GetOther". The list members inherited from PlayerDataRepository are blocked
 * here, because GetAll throws whenever it is called.
 */
using System;
using Elsavio.Core.WebApi.Response;
using Elsavio.Datas.Request;
using UniRx;

namespace Elsavio.Repositories.Server
{
    public class PlayerStatusRepository : PlayerDataRepository<Elsavio.Core.WebApi.Response.PlayerStatus>
    {
        protected override string _url()
        {
            return "PlayerStatus/";
        }

        public IObservable<Elsavio.Core.WebApi.Response.PlayerStatus> Get()
        {
            return GlobalContainer.WebApiRequester.Get<Elsavio.Core.WebApi.Response.PlayerStatus>(_url() + "Get", true);
        }

        /// <summary>
        /// Replaces the base list search completely, so this call never reaches GetAll; for
        /// example, Get(42) posts a request with ID = 42.
        /// </summary>
        override public IObservable<Elsavio.Core.WebApi.Response.PlayerStatus> Get(uint id)
        {
            var request = new PlayerStatusIDRequest() { ID = id };

            return GlobalContainer.WebApiRequester.Post<PlayerStatusIDRequest, Elsavio.Core.WebApi.Response.PlayerStatus>(_url() + "GetOther", request, true);
        }

        /// <summary>
        /// 基底クラスのGetAllが一覧を返すために使用されるものであるため、
        /// 上書きGetを使用しなければこのメソッドは呼ぶべきではない
        /// </summary>
        override public IObservable<Elsavio.Core.WebApi.Response.PlayerStatus[]> GetAll()
        {
            // A plain Exception with no message, thrown before any request is made.
            throw new Exception();
        }

        /// <summary>
        /// 基底クラスのGetDataが一覧を返すために使用されるものであるため、
        /// 上書きGetを使用しなければこのメソッドは呼ぶべきではない
        /// </summary>
        new virtual protected IObservable<Elsavio.Core.WebApi.Response.PlayerStatus[]> GetData()
        {
            // Declared with new, so it hides the base GetData rather than overriding it;
            // base-class code that calls GetData still reaches the base version, not this one.
            throw new Exception();
        }
    }
}
