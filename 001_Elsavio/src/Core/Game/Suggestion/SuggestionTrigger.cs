namespace Elsavio.Core.Game.Suggestion
{
    /// <summary>
    /// レビューなどを勧めるきっかけ。
    /// </summary>
    public enum SuggestionTrigger : byte
    {
        ArenaWin10 = 1,
    }
}
