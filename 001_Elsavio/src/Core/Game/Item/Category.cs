namespace Elsavio.Core.Game.Item
{
    /// <summary>
    /// アイテムの区分 (PossessionObject.Category に入れる値)。
    /// </summary>
    public static class Category
    {
        // 消耗品。PossessionCategory.Drug と同じ番号。
        public const byte CONSUMABLE = 5;
    }
}
