namespace Elsavio.Core.Game.Expedition
{
    /// <summary>
    /// 遠征の宝箱の状態。NotOpen は宝箱がまだ無い (表示しない)。Close は受け取れる報酬、Open は受け取り済み。
    /// </summary>
    public enum TreasureState
    {
        NotOpen = 0,
        GoldClose,
        GoldOpen,
        SilverClose,
        SilverOpen,
        BronzeClose,
        BronzeOpen,
    }
}
