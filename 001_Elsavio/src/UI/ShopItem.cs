/*
 * A shop row that is itself a BtnCommon. SetShopItem keeps the data for the controller's tap
 * handlers, shows the icon, price and sold-out mark, and sets whether taps are enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.Shop;

namespace Elsavio.UI
{
    /// <summary>
    /// ショップの商品一つ。買える商品と解放できるソウルだけタップが有効。
    /// </summary>
    public class ShopItem : BtnCommon
    {
        public class ShopItemData
        {
            public Merchandise Merchandise { get; set; }
        }

        [SerializeField] ItemIcon itemIcon;
        [SerializeField] Text txtPrice;
        [SerializeField] GameObject soldOut;

        public ShopItemData Data { get; private set; }

        public void SetShopItem(ShopItemData data)
        {
            var merchandise = data.Merchandise;
            Data = data;
            itemIcon.SetItemIcon(merchandise.MerchandisePossessionObject);
            txtPrice.text = string.Format("{0:#,0}", merchandise.PaymentPossessionObject.Num);
            soldOut.SetActive(merchandise.HasAlreadyBought);
            // Closed souls stay tappable so the unlock screen can open. Any other row needs CanBuy
            // and must not be bought yet. For example, CanBuy true with HasAlreadyBought true
            // leaves the row disabled.
            SetEnable(merchandise.IsClosedSoul || (merchandise.CanBuy && !merchandise.HasAlreadyBought));
        }
    }
}
