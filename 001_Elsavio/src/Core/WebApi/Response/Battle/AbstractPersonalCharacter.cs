/*
 * Abstract base for a battle character's stats as received from the server. It has no logic;
 * subclasses add their own members on top of these nine properties.
 */
namespace Elsavio.Core.WebApi.Response.Battle
{
    /// <summary>
    /// バトルに出るキャラクターの、サーバが計算済みの能力値。ActionLevels はスキル番号 (1 から) で引く。
    /// Armor と MagicalResistance は受けるダメージを減らす割合 (%)。
    /// </summary>
    public abstract class AbstractPersonalCharacter
    {
        public uint CharacterID { get; set; }
        public ushort Level { get; set; }
        public byte EvolutionLevel { get; set; }
        public byte PromotionLevel { get; set; }
        public ushort[] ActionLevels { get; set; }
        public uint HP { get; set; }
        public uint Attack { get; set; }
        /// <summary>
        /// As bytes, Armor and MagicalResistance can hold at most 255.
        /// </summary>
        public byte Armor { get; set; }
        public byte MagicalResistance { get; set; }
    }
}
