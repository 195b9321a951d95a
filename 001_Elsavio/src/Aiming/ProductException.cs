/*
 * Exception that carries a ProductError; its message is the error's ToString text, and the code
 * stays in a public field.
 */
namespace Elsavio.Aiming
{
    using System;

    // 商品を取得できなかった場合の例外です。
    public class ProductException : Exception
    {
        public readonly ProductError ProductError;
        
        public ProductException(ProductError productError) : base(productError.ToString())
        {
            ProductError = productError;
        }
    }
}
