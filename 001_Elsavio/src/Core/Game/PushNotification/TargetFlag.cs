namespace Elsavio.Core.Game.PushNotification
{
    /// <summary>
    /// プッシュ通知の対象。値 n がビット n-1 に当たるので 1 から始まる。
    /// </summary>
    public enum TargetFlag : ushort
    {
        MaxStamina = 1,
        MaxActionPoint = 2,
        TimedStaminaRecover = 3,
        BigRaidBossDiscovery = 4,
        PrivateChatReceived = 5,
    }
}
