namespace Elsavio.Core.Game.Player
{
    /// <summary>
    /// 一度きりの説明 (初回アクセスなど)。値 n は TutorialFlags のビット n−1。
    /// </summary>
    public enum TutorialFlag : byte
    {
        ArenaFirstAccess = 1,
        RaidBossFirstAccess = 2,
    }
}
