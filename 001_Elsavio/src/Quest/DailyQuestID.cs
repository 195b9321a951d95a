namespace Elsavio.Quest
{
    /// <summary>
    /// 画面側から進みを知らせるデイリークエスト (サーバのデイリークエスト ID)。
    /// </summary>
    public enum DailyQuestID
    {
        GachaTap = 3,
    }
}
