/*
 * Builds the request bodies for crafting and enchanting gear and posts them through the shared Web
 * API requester in GlobalContainer. Each public static method fills a private request object,
 * sends it to a fixed route and returns the typed response as an observable.
 */
using Elsavio.Core.WebApi.Response.Gear;
using UniRx;

namespace Elsavio.Gear
{
    class WebApiRequester
    {
        /// <summary>
        /// 装備の作成を要求する。
        /// </summary>
        /// <returns>The gear.</returns>
        /// <param name="gearId">Gear identifier.</param>
        public static IObservable<CraftGearResponse> CraftGear(uint gearId)
        {
            var request = new CraftGearRequest()
            {
                GearID = gearId,
            };
            // The route and the generic pair fix both the endpoint and the response type that the
            // returned observable yields.
            return GlobalContainer.WebApiRequester.Post<CraftGearRequest, CraftGearResponse>("Gear/CraftGear", request);
        }

        /// <summary>
        /// 装備のエンチャントを要求する。
        /// </summary>
        /// <returns>The gear.</returns>
        /// <param name="playerCharacterId">プレイヤーキャラクターID。</param>
        /// <param name="gearNo">エンチャントする装備番号。</param>
        /// <param name="gearIds">装備ID。</param>
        public static IObservable<EnchantResponse> Enchant(uint playerCharacterId, byte gearNo, uint[] gearIds, uint[] gearPieceIds, uint[] gearEnchantMaterialIds)
        {
            // The three ID arrays are stored by reference, exactly as the caller passed them, and
            // are not checked for null or length.
            var request = new EnchantRequest()
            {
                PlayerCharacterID = playerCharacterId,
                GearNo = gearNo,
                GearIDs = gearIds,
                GearPieceIDs = gearPieceIds,
                GearEnchantMaterialIDs = gearEnchantMaterialIds,
            };
            return GlobalContainer.WebApiRequester.Post<EnchantRequest, EnchantResponse>("Gear/Enchant", request);
        }

        /// <summary>
        /// Private request shapes, so only the methods above can build them.
        /// </summary>
        private class CraftGearRequest
        {
            public uint GearID { get; set; }
        }

        private class EnchantRequest
        {
            public uint PlayerCharacterID { get; set; }
            public byte GearNo { get; set; }
            public uint[] GearIDs { get; set; }
            public uint[] GearPieceIDs { get; set; }
            public uint[] GearEnchantMaterialIDs { get; set; }
        }
    }
}
