namespace Elsavio.Core.Game.RaidBoss
{
    /// <summary>
    /// レイドボスの出どころ: ギルドのレイドボスか、ハンボコイベントのレイドボスか。
    /// </summary>
    public enum RaidBossGroupType : byte
    {
        Guild = 1,
        HanbokoEvent = 2,
    }
}
