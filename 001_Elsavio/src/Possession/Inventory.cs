/*
 * Holds the player's possessions as an array returned by the web API.
 */
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.Possession
{
    /// <summary>
    /// プレイヤーの持ち物一覧 (種類、ID、個数)。
    /// </summary>
    public class Inventory
    {
        public PossessionObject[] PossessionObjects { get; set; }
    }
}
