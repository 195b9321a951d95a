/*
 * Exception that carries a LinkAuthTokenError; its message is the error's ToString text, and the
 * code stays readable in a public field.
 */
namespace Elsavio.Aiming
{
    using System;

    // AID 認証トークンが取得できなかった場合の例外です。
    public class LinkAuthTokenException : Exception
    {
        public readonly LinkAuthTokenError LinkAuthTokenError;
        
        public LinkAuthTokenException(LinkAuthTokenError linkAuthTokenError) : base(linkAuthTokenError.ToString())
        {
            LinkAuthTokenError = linkAuthTokenError;
        }
    }
}
