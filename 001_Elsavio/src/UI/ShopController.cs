/*
 * Runs one shop scene. Start binds the gem and gold labels to PlayerInfo, plays the front
 * character's talk animation, and requests the shop list. The shop whose ID matches shopType is
 * laid out by ShowShop, and the inner character appears. A tap goes through Select: closed souls
 * open ShopUnlockSoul, whose OnUnlockSoul leads back into Unlock, and other items are bought. Each
 * server reply first passes HasError. A clean one stores the two unlock prices and redraws the
 * shop from the returned data. shopId is set only in ShowShop.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.WebApi.Response.Shop;

namespace Elsavio.UI
{
    /// <summary>
    /// シーン Shop の root。サーバのショップ一覧からこのショップの商品を並べ、購入、ソウル解放、自動売却を行う。
    /// 入口のキャラクターは話し、中のキャラクターは一覧が届くと登場し、商品を選ぶと反応する。
    /// </summary>
    public class ShopController : MonoBehaviour
    {
        /// <summary>
        /// ショップの種類。値はサーバのショップ ID。
        /// </summary>
        public enum ShopType
        {
            /// <summary>
            /// Numbering starts at 1, so MedalShop is 2 and SoulShop is 5. shopType is cast to uint
            /// and compared with the server's shop IDs.
            /// </summary>
            ItemShop = 1,
            MedalShop,
            GoblinShop,
            GremlinShop,
            SoulShop,
        }

        /// <summary>
        /// Chosen per scene in the inspector. It picks which shop from the list this controller
        /// shows.
        /// </summary>
        [SerializeField] ShopType shopType = ShopType.ItemShop;
        // 入口のキャラクター (ショップにより ShopFrontCharacter か MedalShopFrontCharacter)。
        [SerializeField] GameObject frontCharacter;
        [SerializeField] ShopInnerCharacter innerCharacter;
        [SerializeField] GameObject merchandiseWrapper;
        [SerializeField] ShopItem shopItemPref;
        [SerializeField] ShopUnlockSoul shopUnlockSoul;
        [SerializeField] SellItemPanel sellItemPanel;
        [SerializeField] BtnCommon btnSell;
        [SerializeField] Text txtGem;
        [SerializeField] Text txtGold;

        /// <summary>
        /// Stays 0 until ShowShop runs. HasError skips the merchandise refresh while it is 0.
        /// </summary>
        uint shopId;
        // 私服 (初期進化レベル 3)、限界突破 (4) のソウル解放に要るジェム。0 は解放済み。
        ushort level3UnlockGem;
        ushort level4UnlockGem;

        void Start()
        {
            var playerInfo = PlayerInfo.Instance;
            playerInfo.OnChangedGem.Subscribe(gem => txtGem.text = string.Format("{0:#,0}", gem)).AddTo(this);
            playerInfo.OnChangedGold.Subscribe(gold => txtGold.text = string.Format("{0:#,0}", gold)).AddTo(this);
            // The change streams cover later updates. If data is already loaded, the labels are
            // filled now instead of waiting for the next change.
            if (playerInfo.isLoad)
            {
                txtGem.text = string.Format("{0:#,0}", playerInfo.HaveGem);
                txtGold.text = string.Format("{0:#,0}", playerInfo.HaveGold);
            }

            shopUnlockSoul.OnUnlockSoul.Subscribe(data => Unlock(data)).AddTo(this);
            btnSell.OnEnableClick.Subscribe(_ => SellAutomatically());
            btnSell.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT));

            // SendMessage calls PlayTalkAnimation by name, so either front-character type works
            // through this GameObject field.
            frontCharacter.SendMessage("PlayTalkAnimation");
            Elsavio.Shop.WebApiRequester.List().Subscribe(res =>
            {
                if (HasError(res.Error))
                {
                    return;
                }
                SetUnlockGem(res.InitialEvolutionLevel3UnlockSoulNextNecessaryGem, res.InitialEvolutionLevel4UnlockSoulNextNecessaryGem);
                // If no shop matches shopType, nothing is laid out and the appear animation does
                // not play.
                var shop = res.Shops.FirstOrDefault(s => s.ID == (uint)shopType);
                if (shop != null)
                {
                    ShowShop(shop);
                    innerCharacter.PlayAppearAnimation(shopType);
                }
            }).AddTo(this);
        }

        void ShowShop(Elsavio.Core.WebApi.Response.Shop.Shop shop)
        {
            shopId = shop.ID;
            foreach (Transform child in merchandiseWrapper.transform)
            {
                Destroy(child.gameObject);
            }
            // Rows appear in ascending DisplayNo order.
            foreach (var merchandise in shop.Merchandises.OrderBy(m => m.DisplayNo))
            {
                var item = Instantiate(shopItemPref);
                item.transform.SetParent(merchandiseWrapper.transform);
                item.transform.localScale = Vector3.one;
                item.SetShopItem(new ShopItem.ShopItemData { Merchandise = merchandise });
                // The tap handler captures the data as stored on the row by SetShopItem.
                var data = item.Data;
                item.OnEnableClick.Subscribe(_ => Select(data));
                item.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_BUY));
                // Taps on disabled rows, i.e. sold out or not buyable, play the inner character's
                // cancel reaction.
                item.OnDisableClick.Subscribe(_ => innerCharacter.PlayCancelReaction());
            }
        }

        void SetUnlockGem(ushort level3, ushort level4)
        {
            level3UnlockGem = level3;
            level4UnlockGem = level4;
        }

        /// <summary>
        /// 閉じたソウルは解放画面を開く (私服が解放済みなら限界突破の価格)。他は購入する。
        /// </summary>
        void Select(ShopItem.ShopItemData data)
        {
            innerCharacter.PlayReactionAnimation();
            if (data.Merchandise.IsClosedSoul)
            {
                // The level-3 price is used while it is nonzero, and the level-4 price once it
                // reads 0. For example, 300 and 500 give 300, and 0 and 500 give 500.
                shopUnlockSoul.OpenUnlock(data, level3UnlockGem != 0 ? level3UnlockGem : level4UnlockGem);
                return;
            }
            Elsavio.Shop.WebApiRequester.Buy(shopId, data.Merchandise.ID).Subscribe(res =>
            {
                if (HasError(res.Error))
                {
                    return;
                }
                SetUnlockGem(res.InitialEvolutionLevel3UnlockSoulNextNecessaryGem, res.InitialEvolutionLevel4UnlockSoulNextNecessaryGem);
                ShowShop(res.Shop);
                // Only an ItemShopInnerCharacter records the purchase; other character types skip
                // this.
                var itemShopCharacter = innerCharacter as ItemShopInnerCharacter;
                if (itemShopCharacter != null)
                {
                    itemShopCharacter.SetIsBought(true);
                }
                // 支払った分はサーバの持ち物から読み直す。
                PlayerInfo.Instance.UpdatePlayerStatus();
            }).AddTo(this);
        }

        /// <summary>
        /// ShopUnlockSoul がジェムを確かめて差し引いた後に呼ばれる。
        /// </summary>
        void Unlock(ShopItem.ShopItemData data)
        {
            // The unlock panel closes before the request is sent. The reply only refreshes prices
            // and rows.
            shopUnlockSoul.CloseUnlock();
            Elsavio.Shop.WebApiRequester.Unlock(shopId, data.Merchandise.ID).Subscribe(res =>
            {
                if (HasError(res.Error))
                {
                    return;
                }
                SetUnlockGem(res.InitialEvolutionLevel3UnlockSoulNextNecessaryGem, res.InitialEvolutionLevel4UnlockSoulNextNecessaryGem);
                ShowShop(res.Shop);
            }).AddTo(this);
        }

        void SellAutomatically()
        {
            Elsavio.Shop.WebApiRequester.SellAutomatically().Subscribe(res =>
            {
                if (HasError(res.Error))
                {
                    return;
                }
                // The reply goes to SellItemPanel as is, and the panel is filled before it opens.
                sellItemPanel.SetSellPanel(res);
                sellItemPanel.OpenSellPanel();
            }).AddTo(this);
        }

        /// <summary>
        /// 手元の商品が古いと言われたら商品を更新して並べ直す。
        /// </summary>
        bool HasError(ShopError error)
        {
            // Only these three flags count as errors. A null error, or one with none of them set,
            // lets the caller go on, and any of the three makes the caller stop.
            if (error == null || !(error.ShopIsNotOpen || error.ShouldUpdateMerchandises || error.NoSellableItem))
            {
                return false;
            }
            // Only ShouldUpdateMerchandises, and only once a shop has been shown, starts a
            // merchandise refresh.
            if (error.ShouldUpdateMerchandises && shopId != 0)
            {
                Elsavio.Shop.WebApiRequester.UpdateMerchandises(shopId).Subscribe(res =>
                {
                    // The refresh reply is applied only when its own Error is null. It does not go
                    // back through HasError, so a refresh never starts another.
                    if (res.Error == null)
                    {
                        SetUnlockGem(res.InitialEvolutionLevel3UnlockSoulNextNecessaryGem, res.InitialEvolutionLevel4UnlockSoulNextNecessaryGem);
                        ShowShop(res.Shop);
                    }
                }).AddTo(this);
            }
            return true;
        }
    }
}
