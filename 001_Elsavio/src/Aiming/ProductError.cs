/*
 * Reasons a product lookup can fail, returned as an error code.
 */
namespace Elsavio.Aiming
{
    /// <summary>
    /// 商品を取得できなかった理由。
    /// </summary>
    public enum ProductError
    {
        IsNotOpen,
        PlatformProductNotFound,
        OtherError,
    }
}
