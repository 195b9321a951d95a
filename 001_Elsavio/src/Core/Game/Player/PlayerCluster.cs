/*
 * Maps a shop id and a player level to a cluster number, using a fixed table of each shop's
 * minimum level per cluster. The instance method returns the highest-numbered cluster whose
 * minimum the stored level meets. The static method lists a shop's distinct minimum levels in
 * ascending order.
 */
using System.Linq;
using System.Collections.Generic;

namespace Elsavio.Core.Game.Player {
    public class PlayerCluster {

        private static readonly Dictionary<uint, Dictionary<byte, ushort>> SHOP_ID_TO_CLUSTER_TO_MIN_PLAYER_LEVEL_MAP =
            new Dictionary<uint, Dictionary<byte, ushort>> {
                { 1, new Dictionary<byte, ushort> { { 3, 1 }, { 4, 21 }, { 5, 36 }, { 6, 45 } } },
                { 2, new Dictionary<byte, ushort> { { 5, 1 }, { 6, 45 }, { 7, 54 }, { 8, 65 }, { 9, 75 }, { 10, 81 } } },
                { 3, new Dictionary<byte, ushort> { { 8, 1 }, { 9, 75 }, { 10, 81 }, { 11, 87 } } },
                { 4, new Dictionary<byte, ushort> { { 9, 1 } } },
                { 5, new Dictionary<byte, ushort> { { 10, 1 } } },
                { 6, new Dictionary<byte, ushort> { { 11, 1 } } },
                { 7, new Dictionary<byte, ushort> { { 9, 1 }, { 10, 81 }, { 11, 87 } } },
            };

        private readonly ushort _playerLevel;

        public PlayerCluster(ushort playerLevel) {
            this._playerLevel = playerLevel;
        }

        public static ushort[] GetMinPlayerLevelAtShopClusters(uint shopId) {
            return SHOP_ID_TO_CLUSTER_TO_MIN_PLAYER_LEVEL_MAP[shopId].Select(kv => kv.Value).Distinct().OrderBy(playerLevel => playerLevel).ToArray();
        }

        /// <summary>
        /// Example: shop 2 at level 60 skips clusters 10 (81), 9 (75) and 8 (65), then returns 7
        /// (54). A shop id not in the table throws KeyNotFoundException. Level 0 meets no entry, so
        /// First throws.
        /// </summary>
        public byte GetShopCluster(uint shopId) {
            var clusters = SHOP_ID_TO_CLUSTER_TO_MIN_PLAYER_LEVEL_MAP[shopId];
            return clusters.OrderByDescending(kv => kv.Key).First(kv => (this._playerLevel >= kv.Value)).Key;
        }

    }

}
