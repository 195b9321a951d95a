/*
 * Exception that carries a PurchaseError; its message is the error's ToString text, and the code
 * stays in a public field.
 */
namespace Elsavio.Aiming
{
    using System;

    // どこかで発生した例外をハンドリングする用の例外です。
    public class PurchaseException : Exception
    {
        public readonly PurchaseError PurchaseError;
        
        public PurchaseException(PurchaseError purchaseError) : base(purchaseError.ToString())
        {
            PurchaseError = purchaseError;
        }
    }
}
