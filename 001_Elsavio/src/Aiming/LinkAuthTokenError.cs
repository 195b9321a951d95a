namespace Elsavio.Aiming
{
    /// <summary>
    /// Link認証トークンを取得できなかった理由。
    /// </summary>
    public enum LinkAuthTokenError
    {
        OtherError,
    }
}
