/*
 * Holds the result of a shop merchandise update: the refreshed Shop, the gems still needed for the
 * two soul unlocks, where 0 means already bought, and a ShopError describing any failure.
 */
using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Core.WebApi.Response.Players;
using MsgPack.Serialization;
using Elsavio.Core.WebApi.Response.Error;

namespace Elsavio.Core.WebApi.Response.Shop
{
    /// <summary>
    /// ショップで販売している商品ショップアップロード結果情報。
    /// </summary>
    public class UpdateMerchandisesResponse
    {
        /// <summary>
        /// Leaves every property at its default: Shop and Error null and both gem counts 0, which
        /// reads as already bought.
        /// </summary>
        public UpdateMerchandisesResponse()
        {
        }

        /// <summary>
        /// でぃすこに戻った時の表示用のショップのリスト
        /// </summary>
        public Shop Shop { get; set; }

        /// <summary>
        /// 私服解放までに必要なジェム数.
        /// 0 ならば購入済み.
        /// </summary>
        public ushort InitialEvolutionLevel3UnlockSoulNextNecessaryGem { get; set; }

        /// <summary>
        /// 限界突破解放までに必要なジェム数.
        /// 0 ならば購入済み.
        /// </summary>
        public ushort InitialEvolutionLevel4UnlockSoulNextNecessaryGem { get; set; }
        
        ///<summary>
        /// レスポンスで発生したエラー情報。
        /// </summary>
        public ShopError Error { get; set; }

    }
}
