/*
 * A character the player owns: an ID plus the CharacterID of its master record, with its level,
 * evolution level and promotion level.
 */
namespace Elsavio.Core.WebApi.Response
{
    /// <summary>
    /// プレイヤーが所持するキャラクター。
    /// </summary>
    public class PlayerCharacter
    {
        public uint ID { get; set; }
        public uint CharacterID { get; set; }
        public ushort Level { get; set; }
        public byte EvolutionLevel { get; set; }
        public byte PromotionLevel { get; set; }
    }
}
