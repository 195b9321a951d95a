/*
 * Fetches the VIP level bonus table from the server with a single GET request.
 */
using UniRx;
using Elsavio.Core.WebApi.Response.Player;

namespace Elsavio.Player.VipLevel.Bonus
{
    /// <summary>
    /// VIP レベルごとの特典の表。添字が VIP レベル。
    /// </summary>
    public class WebAPIRequester
    {
        public IObservable<VipLevelBonus[]> MasterData()
        {
            return GlobalContainer.WebApiRequester.Get<VipLevelBonus[]>("VipLevelBonus/MasterData");
        }
    }
}
