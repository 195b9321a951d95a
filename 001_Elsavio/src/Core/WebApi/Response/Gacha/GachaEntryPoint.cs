/*
 * Response shapes for gacha entry points. Each entry carries its category, pull count, payment,
 * availability flags, free-pull and total-pull counters, VIP requirement, closing time and
 * probabilities, and GachaPayment carries the price and the holdings.
 */
using Elsavio.Core.Game.Gacha;

namespace Elsavio.Core.WebApi.Response.Gacha
{
    /// <summary>
    /// ガチャの入口一つ: 価格と所持数、引ける回数、無料の状態、期限 (Unix 秒)、排出率。
    /// 回数の上限がない入口では上限と回数は null。
    /// </summary>
    public class GachaEntryPoint
    {
        public uint ID { get; set; }
        public uint GachaID { get; set; }
        public Category Category { get; set; }
        public string TextKey { get; set; }
        public byte LotNum { get; set; }
        public GachaPayment Payment { get; set; }
        /// <summary>
        /// CanLot and CanFreeLot are separate flags, so an entry can allow a free pull without
        /// allowing a paid one, or the reverse.
        /// </summary>
        public bool CanLot { get; set; }
        public bool CanFreeLot { get; set; }
        public int? MaxDailyFreeLotNum { get; set; }
        public int? TodayFreeLotNum { get; set; }
        /// <summary>
        /// Non-nullable, so it holds a number even for entries without free pulls.
        /// </summary>
        public uint FreeReopenedAt { get; set; }
        public int? MaxTotalLotNum { get; set; }
        public uint TotalLotNum { get; set; }
        public int? RemainingVipGachaNum { get; set; }
        public ushort NecessaryVipLevel { get; set; }
        /// <summary>
        /// Null when the entry has no closing time.
        /// </summary>
        public uint? ClosedAt { get; set; }
        public GachaProbability[] Probabilities { get; set; }
    }

    /// <summary>
    /// 一回の価格 (Num) と、その通貨の所持数 (PossessingNum)。引いた後の応答では引いた後の所持数。
    /// </summary>
    public class GachaPayment
    {
        public uint Num { get; set; }
        public uint PossessingNum { get; set; }
    }
}
