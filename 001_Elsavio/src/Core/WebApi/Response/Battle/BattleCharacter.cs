namespace Elsavio.Core.WebApi.Response.Battle
{
    /// <summary>
    /// バトルに出るキャラクター。
    /// </summary>
    public class BattleCharacter
    {
        public uint CharacterID { get; set; }
        public ushort Level { get; set; }
        public byte EvolutionLevel { get; set; }
        public byte PromotionLevel { get; set; }
        public bool IsBoss { get; set; }
    }

    public class BattleWave
    {
        public BattleCharacter[] BattleCharacters { get; set; }
    }

    public class CpuCharacter
    {
        public uint CharacterID { get; set; }
        public ushort Level { get; set; }
        public byte EvolutionLevel { get; set; }
        public byte PromotionLevel { get; set; }
        public bool IsBoss { get; set; }
    }
}
