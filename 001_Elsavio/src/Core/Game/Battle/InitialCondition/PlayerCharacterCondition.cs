namespace Elsavio.Core.Game.Battle.InitialCondition
{
    /// <summary>
    /// バトル開始時の味方キャラクター一人の状態 (members as its generated serializer reads them)。
    /// </summary>
    public class PlayerCharacterCondition
    {
        public float? DamageCoefficient { get; set; }
        public ushort? Energy { get; set; }
        public uint? HP { get; set; }
        public uint PlayerCharacterID { get; set; }
    }
}
