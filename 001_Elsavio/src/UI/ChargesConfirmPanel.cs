/*
 * Shows a purchase confirmation for one Aiming.Product and reports the player's decision.
 * OpenConfirmPanel fills the texts, bonus rows, badge icons and item sprite from the product,
 * stores the product, activates the panel and fades it in. Start wires the two buttons: confirming
 * pushes the stored product through OnChargeItem, and cancelling fades the panel out through
 * CloseConfirmPanel. The stored product is the only state shared between opening and the confirm
 * handler, so OpenConfirmPanel must run before a confirm click carries meaningful data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Uween;
using DG.Tweening;

namespace Elsavio.UI
{
    public class ChargesConfirmPanel : MonoBehaviour
    {
        [SerializeField]
        Image imgItem;
        [SerializeField]
        Text txtItemTitle;
        [SerializeField]
        Text txtItemNum;
        [SerializeField]
        GameObject paidGemWrapper;
        [SerializeField]
        GameObject getVipPointWrapper;
        [SerializeField]
        GameObject freeBonusGemWrapper;
        [SerializeField]
        GameObject freeVipBonusWrapper;
        [SerializeField]
        GameObject firstChargeBonusWrapper;
        [SerializeField]
        Text txtPaidGem;
        [SerializeField]
        Text txtGetVipPoint;
        [SerializeField]
        Text txtFreeBonusGem;
        [SerializeField]
        Text txtFreeVipBonus;
        [SerializeField]
        Text txtFirstChargeBonus;
        [SerializeField]
        Text txtPrice;
        [SerializeField]
        Text txtLuckyBagPoint;
        [SerializeField]
        GameObject luckyBagPointWrapper;
        [SerializeField]
        GameObject iconOneLimited;
        [SerializeField]
        GameObject iconFirstTimeBonus;
        [SerializeField]
        GameObject alertLuckyBoxDescription;
        [SerializeField]
        BtnCommon btnDecideCharges;
        [SerializeField]
        BtnCommon btnCancelCharges;
        [SerializeField]
        Sprite[] spriteItemList;

        /// <summary>
        /// Product last passed to OpenConfirmPanel and the value OnChargeItem emits on confirm, so
        /// it stays unset until the panel has been opened once.
        /// </summary>
        Aiming.Product productData;

        /// <summary>
        /// Emits the stored product each time the confirm button raises OnEnableClick; the confirm
        /// handler does not close the panel, so closing after a confirm is left to subscribers.
        /// </summary>
        public Subject<Aiming.Product> OnChargeItem = new Subject<Aiming.Product>();

        /// <summary>
        /// Reads the GameObject's active state, which stays true through the 0.1 second fade-out
        /// because deactivation waits for the tween to finish.
        /// </summary>
        public bool IsOpen
        {
            get { return gameObject.GetActive(); }
        }

        /// <summary>
        /// Subscriptions are made once here; each button gets a click handler and a separate
        /// sound-effect handler, and the confirm and cancel buttons use different sound IDs.
        /// </summary>
        void Start()
        {
            btnDecideCharges
            .OnEnableClick
            .Subscribe(_ =>
            {
                OnChargeItem.OnNext(productData);
            });

            btnDecideCharges
            .OnPlaySE
            .Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001007u);
            });

            btnCancelCharges
            .OnEnableClick
            .Subscribe(_ =>
            {
                CloseConfirmPanel();
            });

            btnCancelCharges
            .OnPlaySE
            .Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003u);
            });
        }

        public void CloseConfirmPanel()
        {
            // Fades alpha to 0 over 0.1 seconds and only then deactivates, so the panel stays
            // active and visible while it fades.
            TweenA
            .Add(gameObject, 0.1f, 0)
            .Then(() =>
            {
                gameObject.SetActive(false);
            });
        }

        public void OpenConfirmPanel(Aiming.Product product)
        {
            // The last two decimal digits select the sprite below, e.g. GameProductID 2005 gives 5
            // and therefore spriteItemList[4].
            uint productIndex = product.GameProductID % 100;
            productData = product;
            txtItemTitle.text = GlobalContainer.LocalizationManager.GetText(product.TextKey + ".Title");
            // The total shown is the sum of all four counts, e.g. base 100, bonus 10, VIP bonus 5
            // and first bonus 20 show 135.
            txtItemNum.text = (product.BaseNum + product.BonusNum + product.VipBonusNum + product.FirstBonusNum).ToString();
            txtPaidGem.text = product.BaseNum.ToString();
            // The VIP point text reuses BaseNum, so it always equals the paid count shown above
            // it.
            txtGetVipPoint.text = product.BaseNum.ToString();

            // Both badges are reset first because the panel is reused across products; at most one
            // is switched back on below.
            iconOneLimited.SetActive(false);
            iconFirstTimeBonus.SetActive(false);

            // Each optional bonus row is shown only for a positive count and hidden otherwise, so
            // rows from a previously shown product do not linger.
            if (product.BonusNum > 0)
            {
                txtFreeBonusGem.text = product.BonusNum.ToString();
                freeBonusGemWrapper.SetActive(true);
            }
            else
            {
                freeBonusGemWrapper.SetActive(false);
            }

            if (product.VipBonusNum > 0)
            {
                txtFreeVipBonus.text = product.VipBonusNum.ToString();
                freeVipBonusWrapper.SetActive(true);
            }
            else
            {
                freeVipBonusWrapper.SetActive(false);
            }

            if (product.FirstBonusNum > 0)
            {
                txtFirstChargeBonus.text = product.FirstBonusNum.ToString();
                firstChargeBonusWrapper.SetActive(true);
            }
            else
            {
                firstChargeBonusWrapper.SetActive(false);
            }

            // The purchase-limit badge wins over the first-time badge: it shows only when
            // MaxPurchaseNum is exactly 1, and the first-time badge appears only when that test
            // fails and FirstBonusNum is positive.
            if (product.MaxPurchaseNum == 1 && product.MaxPurchaseNum != null)
            {
                iconOneLimited.SetActive(true);
            }
            else if (product.FirstBonusNum > 0)
            {
                iconFirstTimeBonus.SetActive(true);
            }

            if (product.LuckyBagPoint > 0)
            {
                txtLuckyBagPoint.text = product.LuckyBagPoint.ToString();
                luckyBagPointWrapper.SetActive(true);
            }
            else
            {
                luckyBagPointWrapper.SetActive(false);
            }

            txtPrice.text = product.Price.ToString();
            // Indexes 1 to 14 map to spriteItemList[index - 1]; any other index leaves the sprite
            // set by the previous open.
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

            // Activation comes before the fade-in so the tween animates a visible object; the
            // lucky box alert is tied to index 13 only, and alpha is forced to 0 before rising to
            // 1 over 0.1 seconds.
            gameObject.SetActive(true);
            alertLuckyBoxDescription.SetActive(productIndex == 13);
            TweenA
            .Add(gameObject, 0.1f, 1)
            .From(0);
        }
    }
}
