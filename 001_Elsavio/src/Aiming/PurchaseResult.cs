/*
 * Outcome of a purchase. The first constructor sets Product with a null Error; the second sets
 * Error with a null Product.
 */
namespace Elsavio.Aiming
{
    public struct PurchaseResult
    {
        public readonly Product Product;
        public readonly PurchaseError? Error;
        
        public PurchaseResult(Product product)
        {
            Product = product;
            Error = null;
        }
        
        public PurchaseResult(PurchaseError purchaseError)
        {
            Product = null;
            Error = purchaseError;
        }
    }
}
