namespace Elsavio.Core.Game.RaidBoss
{
    /// <summary>
    /// レイドボスの出どころ: クランのレイドボスか、ハンボコイベントのものか。
    /// </summary>
    public enum RaidBossGroupType
    {
        Guild = 1,
        HanbokoEvent,
    }
}
