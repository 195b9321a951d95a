namespace Elsavio.Core.Game.Refund
{
    /// <summary>
    /// 口座種別。サーバーには byte で送る (普通 1、当座 2)。
    /// </summary>
    public enum AccountType : byte
    {
        Normal = 1,
        Current = 2,
    }
}
