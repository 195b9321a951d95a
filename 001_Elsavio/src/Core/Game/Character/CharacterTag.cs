namespace Elsavio.Core.Game.Character
{
    /// <summary>
    /// 意味のあるタグ。レイドボスの HANBOKO_*_RESTRICTION は挑戦できる種族の制限 (タグ名はその種族 "Human" / "Demon" / "Ham")。
    /// </summary>
    public enum CharacterTag
    {
        HANBOKO_HUMAN_RESTRICTION,
        HANBOKO_DEMON_RESTRICTION,
        HANBOKO_HAM_RESTRICTION,
    }
}
