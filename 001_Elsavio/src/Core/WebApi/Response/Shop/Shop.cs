/*
 * Shop record holding its ID and the merchandise offered in it.
 */
namespace Elsavio.Core.WebApi.Response.Shop
{
    /// <summary>
    /// ショップとその商品。
    /// </summary>
    public class Shop
    {
        public uint ID { get; set; }
        public Merchandise[] Merchandises { get; set; }
    }
}
