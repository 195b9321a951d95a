/*
 * Shows a panel that asks the player to spend gems to unlock a soul item. OpenUnlock fills in the
 * character name, price and icon, stores the data and price, fades the panel in and registers it
 * as an open modal child. The OK button checks the stored price against the player's gems: if
 * there are too few it opens an alert, otherwise it deducts the gems and emits the item on
 * OnUnlockSoul. Cancel and the back button fade the panel out.
 */
using UnityEngine;
using UniRx;
using Elsavio.Master;
using Elsavio.Localization;
using System;

namespace Elsavio.UI
{
    /// <summary>
    /// ソウル解放UI.
    /// </summary>
    public class ShopUnlockSoul : MonoBehaviour
    {
        /// <summary>
        /// 解放開始時.
        /// </summary>
        public Subject<ShopItem.ShopItemData> OnUnlockSoul = new Subject<ShopItem.ShopItemData>();

        [SerializeField]
        private UnityEngine.UI.Text txtCharacterName;
        [SerializeField]
        private UnityEngine.UI.Text txtPrice;
        [SerializeField]
        private ItemIcon imgUnlockSoul;
        [SerializeField]
        private BtnCommon btnOK;
        [SerializeField]
        private BtnCommon btnCancel;
        [SerializeField]
        private AlertModal alertNotEnoughGem;

        /// <summary>
        /// Set by OpenUnlock and read by the OK handler, so OK always acts on the most recently
        /// opened item.
        /// </summary>
        private ShopItem.ShopItemData itemData;
        private ushort unlockPrice;
        private bool isOpen = false;

        void Start()
        {
            btnOK.OnEnableClick.Subscribe(_ =>
            {
                //所持ジェムが足りなければ.
                var playerInfo = PlayerInfo.Instance;
                // Gems equal to the price are enough. The OK handler never closes the panel
                // itself.
                if (this.unlockPrice > playerInfo.HaveGem)
                {
                    alertNotEnoughGem.OnOpen();
                    return;
                }

                // Unary minus promotes the ushort to int, so a price of 300 passes -300.
                playerInfo.ChangeHaveGem(-this.unlockPrice);
                this.OnUnlockSoul.OnNext(itemData);
            });

            btnOK.OnPlaySE.Subscribe(_ =>
            {
                // Uses the same comparison as the click handler, so the sound chosen matches
                // whether the purchase will go through.
                if (this.unlockPrice > PlayerInfo.Instance.HaveGem)
                {
                    SoundController.Instance.PlaySE(2001004);
                }
                else
                {
                    SoundController.Instance.PlaySE(2001005);
                }
            });


            btnCancel.OnEnableClick.Subscribe(_ =>
            {
                CloseUnlock();
            });

            btnCancel.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003);
            });


            // Back-button events go to every subscriber, so isOpen limits this handler to when the
            // panel is shown; AddTo(this) disposes the subscription when this component is
            // destroyed.
            BackButtonController.Instance.OnCloseModalChild.Subscribe(_ =>
            {
                if (!isOpen)
                {
                    return;
                }
                CloseUnlock();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        /// <summary>
        /// 解放UI開く.
        /// </summary>
        /// <param name="data">アイテムデータ.</param>
        /// <param name="price">解放価格.</param>
        public void OpenUnlock(ShopItem.ShopItemData data, ushort price)
        {
            var manager = GlobalContainer.MasterManager;
            var localization = GlobalContainer.LocalizationManager;
            // The merchandise ID gives the soul, and the soul's CharacterID gives the character
            // whose TextKey builds the localized name key.
            var soul = manager.ItemMaster.GetSoul(data.Merchandise.MerchandisePossessionObject.ID);
            var character = manager.CharacterMaster.Get(soul.CharacterID);

            this.itemData = data;
            this.unlockPrice = price;

            this.txtCharacterName.text = localization.GetText(character.TextKey + ".Name");
            this.txtPrice.text = price.ToString();
            this.imgUnlockSoul.SetItemIcon(data.Merchandise.MerchandisePossessionObject);
            this.isOpen = true;

            gameObject.SetActive(true);
            // Fades alpha from 0 to 1 over 0.1 once the object is active.
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalChildOpen(true);
        }

        /// <summary>
        /// 解放UIを閉じる.
        /// </summary>
        public void CloseUnlock()
        {
            alertNotEnoughGem.ResetTween();
			// isOpen, deactivation and the back-button registration change only after the 0.1
			// fade-out finishes.
			TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
			{
				this.isOpen = false;
				gameObject.SetActive(false);
				BackButtonController.Instance.IsModalChildOpen(false);
			});
        }
    }
}
