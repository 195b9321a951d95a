namespace Elsavio.Core.WebApi.Response.Possession
{
    /// <summary>
    /// 所持物 (報酬・支払い) の種類、ID、個数。Category は PossessionCategory の値。
    /// </summary>
    public class PossessionObject
    {
        public byte Category { get; set; }
        public uint ID { get; set; }
        public uint Num { get; set; }
        // 表示用: アイテム名のテキストキーと、プレイヤーの所持数。
        public string TextKey { get; set; }
        public uint PossessingNum { get; set; }
    }
}
