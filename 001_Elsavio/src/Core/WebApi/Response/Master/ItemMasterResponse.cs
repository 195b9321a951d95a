/*
 * Item master payload with arrays for souls, drugs, gear, gear pieces, enchant materials, gear
 * recipes, exchange cash gifts, raid tickets and misc items, all under one MasterVersion.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class ItemMasterResponse : IMasterResponse
    {
        public string MasterVersion { get; set; }
        public Soul[] Souls { get; set; }
        public Drug[] Drugs { get; set; }
        public Gear[] Gears { get; set; }
        public GearPiece[] GearPieces { get; set; }
        public GearEnchantMaterial[] GearEnchantMaterials { get; set; }
        public GearRecipe[] GearRecipes { get; set; }
        public ExchangeCashGift[] ExchangeCashGifts { get; set; }
        public RaidTicket[] RaidTickets { get; set; }
        public MiscItem[] MiscItems { get; set; }
    }
}
