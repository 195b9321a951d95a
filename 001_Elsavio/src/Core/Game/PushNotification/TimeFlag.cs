namespace Elsavio.Core.Game.PushNotification
{
    /// <summary>
    /// プッシュ通知を受ける時間帯。値 n がビット n-1 に当たるので 1 から始まる。
    /// </summary>
    public enum TimeFlag : ushort
    {
        HOUR_70_09 = 1,
        HOUR_10_11 = 2,
        HOUR_12_13 = 3,
        HOUR_14_17 = 4,
        HOUR_18_21 = 5,
        HOUR_22_23 = 6,
    }
}
