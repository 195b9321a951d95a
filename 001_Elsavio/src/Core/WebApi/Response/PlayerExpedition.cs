/*
 * Expedition payload pairing the current expedition ID with an array of TreasureState values, one
 * per chest.
 */
using Elsavio.Core.Game.Expedition;

namespace Elsavio.Core.WebApi.Response
{
    /// <summary>
    /// プレイヤーの遠征の状態。ExpeditionID は出発中の遠征 (0 なら出発していない)、TreasureStates は宝箱ごとの状態。
    /// </summary>
    public class PlayerExpedition
    {
        public uint ExpeditionID { get; set; }
        public TreasureState[] TreasureStates { get; set; }
    }
}
