/*
 * Supplies the player's characters through two server paths. GetAll is overridden to fetch through
 * the character WebApiRequester's List call and project its PlayerCharacters array. Because of
 * this, the base cache is never filled and the inherited Get(uint) fetches again on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.Character;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Character;
using Elsavio.Datas.Request;
using Elsavio.WebApi;
using UniLinq;
using UniRx;

namespace Elsavio.Repositories.Server
{
    public class PlayerCharacterRepository : PlayerDataRepository<PlayerCharacter>
    {
        public override IObservable<PlayerCharacter[]> GetAll()
        {
            return Elsavio.Character.WebApiRequester.List()
                .Select(res => res.PlayerCharacters);
        }

        /// <summary>
        /// Playerが所持するCharacter一覧を取得
        /// </summary>
        public IObservable<PlayerCharacter[]> GetAllCharacters()
        {
            // Requests "PlayerCharacter/GetAllCharacters" and reads the body straight into an
            // array, unlike GetAll, which unwraps a response object.
            return GlobalContainer.WebApiRequester.Get<PlayerCharacter[]>(_url() + "GetAllCharacters", true);
        }

        protected override string _url()
        {
            return "PlayerCharacter/";
        }
    }
}
