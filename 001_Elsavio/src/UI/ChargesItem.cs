/*
 * Displays one purchasable Aiming.Product as a clickable list entry and forwards clicks with that
 * product. SetProdct fills the title, total count, price, VIP point and lucky bag rows, picks a
 * normal or gold background and a badge, and chooses the item sprite from the product ID. Start
 * subscribes to the inherited click stream so each click emits, through OnSelectItem, the product
 * last set. GetProductID reads the same stored product, so SetProdct has to run before it is
 * called or a click is used.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;

namespace Elsavio.UI
{
    public class ChargesItem : BtnCommon
    {
        [SerializeField]
        Image imgItem;
        [SerializeField]
        Text txtItemTitle;
        [SerializeField]
        Text txtItemNum;
        [SerializeField]
        Text txtVipPointNum;
        [SerializeField]
        Text txtPrice;
        [SerializeField]
        Text txtLuckyBagPoint;
        [SerializeField]
        GameObject vipPointWrapper;
        [SerializeField]
        GameObject luckyBagPointWrapper;
        [SerializeField]
        GameObject iconOneLimited;
        [SerializeField]
        GameObject iconFirstTimeBonus;
        [SerializeField]
        GameObject bgNormal;
        [SerializeField]
        GameObject bgGold;
        [SerializeField]
        Sprite[] spriteItemList;

        /// <summary>
        /// Set by SetProdct and read by both the click handler and GetProductID.
        /// </summary>
        Aiming.Product productData;

        /// <summary>
        /// Emits the stored product on each enabled click of this button.
        /// </summary>
        public Subject<Aiming.Product> OnSelectItem = new Subject<Aiming.Product>();

        void Start()
        {
            // OnEnableClick comes from BtnCommon; the click value is ignored and the stored
            // product is sent instead.
            OnEnableClick
            .Subscribe(id =>
            {
                OnSelectItem.OnNext(productData);
            });
        }

        public uint GetProductID()
        {
            return productData.GameProductID;
        }

        public void SetProdct(Aiming.Product product)
        {
            // Keeps the last two decimal digits for the sprite switch, e.g. 1012 gives 12 and
            // therefore spriteItemList[11].
            uint productIndex = product.GameProductID % 100;
            productData = product;
            txtItemTitle.text = GlobalContainer.LocalizationManager.GetText(product.TextKey + ".Title");
            // Same four-part total as the confirmation panel, so a list entry and its confirmation
            // show the same count.
            txtItemNum.text = (product.BaseNum + product.BonusNum + product.FirstBonusNum + product.VipBonusNum).ToString();
            txtPrice.text = product.Price.ToString();

            // The two backgrounds are exact opposites: gold only when MaxPurchaseNum is 1, normal
            // for any other value or null, so exactly one is active.
            bgNormal
            .SetActive(product.MaxPurchaseNum != 1 || product.MaxPurchaseNum == null);

            bgGold
            .SetActive(product.MaxPurchaseNum == 1 && product.MaxPurchaseNum != null);

            // Badges are cleared before one is chosen because entries can be refilled; the
            // purchase-limit badge takes priority over the first-time badge.
            iconOneLimited.SetActive(false);
            iconFirstTimeBonus.SetActive(false);

            if (product.MaxPurchaseNum == 1 && product.MaxPurchaseNum != null)
            {
                iconOneLimited.SetActive(true);
            }
            else if (product.FirstBonusNum > 0)
            {
                iconFirstTimeBonus.SetActive(true);
            }

            // The lucky bag row appears only for a positive point count and is hidden otherwise.
            if (product.LuckyBagPoint > 0)
            {
                txtLuckyBagPoint.text = product.LuckyBagPoint.ToString();
                luckyBagPointWrapper.SetActive(true);
            }
            else
            {
                luckyBagPointWrapper.SetActive(false);
            }

            // VIP points mirror BaseNum, and this row is always shown, unlike the optional rows
            // above.
            txtVipPointNum.text = product.BaseNum.ToString();
            vipPointWrapper.SetActive(true);

            // Indexes 1 to 14 select spriteItemList[index - 1]; other indexes keep whatever sprite
            // the Image already had.
            switch (productIndex)
            {
                case 1:
                    imgItem.sprite = spriteItemList[0];
                    break;
                case 2:
                    imgItem.sprite = spriteItemList[1];
                    break;
                case 3:
                    imgItem.sprite = spriteItemList[2];
                    break;
                case 4:
                    imgItem.sprite = spriteItemList[3];
                    break;
                case 5:
                    imgItem.sprite = spriteItemList[4];
                    break;
                case 6:
                    imgItem.sprite = spriteItemList[5];
                    break;
                case 7:
                    imgItem.sprite = spriteItemList[6];
                    break;
                case 8:
                    imgItem.sprite = spriteItemList[7];
                    break;
                case 9:
                    imgItem.sprite = spriteItemList[8];
                    break;
                case 10:
                    imgItem.sprite = spriteItemList[9];
                    break;
                case 11:
                    imgItem.sprite = spriteItemList[10];
                    break;
                case 12:
                    imgItem.sprite = spriteItemList[11];
                    break;
                case 13:
                    imgItem.sprite = spriteItemList[12];
                    break;
                case 14:
                    imgItem.sprite = spriteItemList[13];
                    break;
                default:

                    break;
            }

        }
    }
}
