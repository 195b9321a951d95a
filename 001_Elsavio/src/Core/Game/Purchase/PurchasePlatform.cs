/*
 * Purchase platforms: None is 0, platforms take 1 to 4, and the two mock receipt values sit at 101
 * and 102.
 */
namespace Elsavio.Core.Game.Purchase
{
    /// <summary>
    /// 課金プラットフォーム。サーバへは byte の値で送る。
    /// </summary>
    public enum PurchasePlatform : byte
    {
        None = 0,
        iOS = 1,
        Android = 2,
        WebApp = 3,
        GooglePlay = 4,
        MockValidReceipt = 101,
        MockInvalidReceipt = 102,
    }
}
