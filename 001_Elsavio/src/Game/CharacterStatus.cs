using Elsavio.Core.Game.Character;
using Elsavio.Core.WebApi.Response;

namespace Elsavio.Game
{
    /// <summary>
    /// プレイヤーのキャラクター一体の状態と、キャラクターマスタから引いたタグ・名前。
    /// </summary>
    public class CharacterStatus
    {
        public CharacterStatus(PlayerCharacter playerCharacter, Elsavio.Core.WebApi.Response.Master.Character master)
        {
            PlayerCharacterID = playerCharacter.ID;
            CharacterID = playerCharacter.CharacterID;
            Level = playerCharacter.Level;
            EvolutionLevel = playerCharacter.EvolutionLevel;
            PromotionLevel = playerCharacter.PromotionLevel;
            TagSet = new CharacterTagSet(master.TagFlags);
            TextKey = master.TextKey;
        }

        public uint PlayerCharacterID { get; private set; }
        public uint CharacterID { get; private set; }
        public ushort Level { get; private set; }
        public byte EvolutionLevel { get; private set; }
        public byte PromotionLevel { get; private set; }
        public CharacterTagSet TagSet { get; private set; }
        public string TextKey { get; private set; }
    }
}
