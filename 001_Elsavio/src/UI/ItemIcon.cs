/*
 * Sets a possession icon's sprite, rarity frame and soul mark. Souls load their character's
 * thumbnail from the character bundle, and everything else loads the item bundle by ID. For a
 * possession, the rarity comes from the drug or cash-gift master and defaults to 1 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.Game.Possession;
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.UI
{
    /// <summary>
    /// 所持物のアイコン: 絵、レアリティの枠、ソウルの印。ソウルはそのキャラクターの絵で見せる。
    /// </summary>
    public class ItemIcon : BtnCommon
    {
        [SerializeField] Image imgItem;
        [SerializeField] Image imgFrame;
        [SerializeField] Sprite[] spriteRarityFrameList;
        [SerializeField] GameObject soulMark;

        public void SetItemIcon(PossessionObject data)
        {
            SetItemIconByID(data.ID, _rarity(data), data.Category == (byte)PossessionCategory.Soul);
        }

        public void SetItemIconByID(uint id, uint rarity, bool isSoul)
        {
            var assetBundles = GlobalContainer.AssetBundleManager;
            // For a soul, the ID is a soul ID, so the soul master gives the character whose
            // "thumb_1" sprite is used.
            imgItem.sprite = isSoul
                ? assetBundles.LoadFromCharacterAssetBundle<Sprite>(GlobalContainer.MasterManager.ItemMaster.GetSoul(id).CharacterID, "thumb_1")
                : assetBundles.LoadFromItemAssetBundle<Sprite>(id);
            // Rarity 3 uses element 2. A rarity of 0 or one above the list length leaves the frame
            // sprite unchanged from before.
            if (rarity >= 1 && rarity <= spriteRarityFrameList.Length)
            {
                imgFrame.sprite = spriteRarityFrameList[rarity - 1];
            }
            soulMark.SetActive(isSoul);
        }

        /// <summary>
        /// マスタにレアリティがある種類はその値、他は 1。
        /// </summary>
        private static uint _rarity(PossessionObject data)
        {
            var items = GlobalContainer.MasterManager.ItemMaster;
            switch ((PossessionCategory)data.Category)
            {
                case PossessionCategory.Drug: return items.GetDrug(data.ID).Rarity;
                case PossessionCategory.ExchangeCashGift: return items.GetExchangeCashGift(data.ID).Rarity;
                default: return 1;
            }
        }
    }
}
