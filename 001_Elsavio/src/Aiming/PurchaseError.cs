/*
 * Reasons a purchase can fail: preparation failed, or another error.
 */
namespace Elsavio.Aiming
{
    /// <summary>
    /// 購入できなかった理由。
    /// </summary>
    public enum PurchaseError
    {
        PrepareError,
        OtherError,
    }
}
