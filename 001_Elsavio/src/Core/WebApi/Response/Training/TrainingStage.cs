/*
 * One difficulty stage of a training, carrying its level, required player level, open flag, best
 * score, two reward multipliers and the enemy character list.
 */
namespace Elsavio.Core.WebApi.Response.Training
{
    /// <summary>
    /// 秘密特訓の難易度ごとのステージ。Score は自己最高記録、係数は経験値とゴールドの倍率。
    /// </summary>
    public class TrainingStage
    {
        public uint ID { get; set; }
        public byte Level { get; set; }
        public ushort NecessaryPlayerLevel { get; set; }
        public bool IsOpen { get; set; }
        public uint Score { get; set; }
        public float CharacterExpCoefficient { get; set; }
        public float GoldCoefficient { get; set; }
        // 出てくる敵キャラクター。
        public uint[] CharacterIDs { get; set; }
    }
}
