namespace Elsavio.Core.Game.DailyAppeal
{
    /// <summary>
    /// マイページで一日一回出す案内。サーバには uint で送る。
    /// </summary>
    public enum DailyAppealID : uint
    {
        BeginnerStoryReward = 1,
        BegginerPurchase = 2,
    }
}
