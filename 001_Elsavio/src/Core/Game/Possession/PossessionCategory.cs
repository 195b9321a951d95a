/*
 * Possession kinds stored as byte codes from 2 to 11 with no member for 10; casting another byte
 * gives an unnamed value.
 */
namespace Elsavio.Core.Game.Possession
{
    /// <summary>
    /// 所持物の種類 (PossessionObject.Category の値)。サーバと同じ番号。
    /// </summary>
    public enum PossessionCategory : byte
    {
        Gear = 2,
        GearPiece = 3,
        Soul = 4,
        Drug = 5,
        GearEnchantMaterial = 6,
        ExchangeCashGift = 7,
        RaidTicket = 8,
        MiscItem = 9,
        Status = 11,
    }
}
