/*
 * Equipment rarity tiers stored as a byte, numbered 1 for Common through 5 for Legend.
 */
namespace Elsavio.Core.Game.Equipment
{
    /// <summary>
    /// 装備のレアリティ。
    /// </summary>
    public enum RarityEnum : byte
    {
        Common = 1,
        Uncommon,
        Rare,
        Epic,
        Legend,
    }
}
