/*
 * Reads the player's inventory with one GET through the global web API requester.
 */
using System;
using Elsavio.WebApi;
using Elsavio.Core.WebApi.Response;
using Elsavio.Datas.Request;
using Elsavio.Possession;
using UniRx;
using UniLinq;

namespace Elsavio.Repositories.Server
{
    public class InventoryRepository
    {
        protected string _url()
        {
            return "Inventory/";
        }

        /// <summary>
        /// Appends "Get" to the base path to give "Inventory/Get"; nothing is cached between calls.
        /// </summary>
        public IObservable<Inventory> Get()
        {
            return GlobalContainer.WebApiRequester.Get<Inventory>(_url() + "Get", true);
        }
    }
}
