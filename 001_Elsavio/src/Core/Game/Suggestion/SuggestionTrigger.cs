namespace Elsavio.Core.Game.Suggestion
{
    /// <summary>
    /// サジェスト (レビュー依頼など) を出すきっかけ。サーバと同じ番号。
    /// </summary>
    public enum SuggestionTrigger : byte
    {
        GachaInitialEvolutionLevel4Character = 1,
        ArenaWin10 = 2,
    }
}
