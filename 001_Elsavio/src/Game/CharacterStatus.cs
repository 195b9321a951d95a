using Elsavio.Core.Game.Character;

namespace Elsavio.Game
{
    /// <summary>
    /// 画面に出すキャラクターの状態 (レベル、昇格・進化段階、スキルレベル、戦力)。
    /// </summary>
    public class CharacterStatus
    {
        public uint CharacterID { get; set; }
        public ushort Level { get; set; }
        public byte PromotionLevel { get; set; }
        public byte EvolutionLevel { get; set; }
        public ushort[] ActionLevels { get; set; }
        public float Score { get; set; }
        // Party select: the player's character, and the master's tags and name key.
        public uint PlayerCharacterID { get; set; }
        public CharacterTagSet TagSet { get; set; }
        public string TextKey { get; set; }
    }
}
