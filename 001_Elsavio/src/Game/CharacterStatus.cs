using Elsavio.Core.Game.Character;
using Elsavio.Core.WebApi.Response.Battle;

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

        public CharacterStatus()
        {
        }

        // Arena, guild: a deck member as the server sends it, with its master.
        public CharacterStatus(AbstractPersonalCharacter c, Elsavio.Core.WebApi.Response.Master.Character master)
        {
            CharacterID = c.CharacterID;
            Level = c.Level;
            PromotionLevel = c.PromotionLevel;
            EvolutionLevel = c.EvolutionLevel;
            ActionLevels = c.ActionLevels ?? new ushort[0];
            TagSet = new CharacterTagSet(master.TagFlags);
            TextKey = master.TextKey;
            // 戦力 = HP + 攻撃×5 + (物理防御+魔法防御)×10 + スキルレベル合計×20
            float skill = 0;
            foreach (var l in ActionLevels)
            {
                skill += l;
            }
            Score = c.HP + c.Attack * 5f + (c.Armor + c.MagicalResistance) * 10f + skill * 20f;
        }
    }
}
