namespace Elsavio.Core.Game.Quest
{
    /// <summary>
    /// クエストの進み: 挑戦中、達成 (報酬を受け取れる)、受取済み。
    /// </summary>
    public enum QuestState : byte
    {
        Progress = 1,
        Achieved = 2,
        Received = 3,
    }
}
