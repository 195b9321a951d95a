/*
 * Shows the results of an automatic sale: the gold and soul coin earned, and one entry for each
 * sold object. SetSellPanel rebuilds the entries and passes the gold to the player info.
 * OpenSellPanel and CloseSellPanel show and hide the panel with a short alpha fade, and either
 * close button closes it.
 */
using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Core.WebApi.Response.Shop;
using UniRx;
using Uween;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    public class SellItemPanel : MonoBehaviour
    {
        [SerializeField] Text txtGoldNum;
        [SerializeField] Text txtSoulCoinNum;
        [SerializeField] GameObject goldWrapper;
        [SerializeField] GameObject soulCoinWrapper;
        [SerializeField] GameObject sellItemWrapper;
        [SerializeField] SellItem sellItemPref;
        [SerializeField] BtnCommon btnClose;
        [SerializeField] BtnCommon btnCloseOverlay;

        void Start()
        {
            btnClose.OnEnableClick.Subscribe(_ => CloseSellPanel());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));

            btnCloseOverlay.OnEnableClick.Subscribe(_ => CloseSellPanel());
            btnCloseOverlay.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));

        }

        /// <summary>
        /// The panel is deactivated only after the 0.1 second fade to alpha 0 finishes, so the fade
        /// stays visible.
        /// </summary>
        void CloseSellPanel()
        {
            TweenA.Add(gameObject, 0.1f, 0).Then(() =>
            {
                gameObject.SetActive(false);
            });
        }

        public void SetSellPanel(SellAutomaticallyResponse data)
        {
            // Uses digit grouping, so 1234567 shows as "1,234,567".
            txtGoldNum.text = string.Format("{0:#,0}\r", data.Gold);
            txtSoulCoinNum.text = string.Format("{0:#,0}\r", data.SoulPoint);

            // A currency row is hidden when its amount is zero.
            goldWrapper.SetActive(data.Gold != 0);
            soulCoinWrapper.SetActive(data.SoulPoint != 0);

            // Inactive entries are included, so no entry from an earlier sale survives a refresh.
            foreach (var old in sellItemWrapper.GetComponentsInChildren<SellItem>(true))
            {
                Destroy(old.gameObject);
            }

            foreach (var item in data.SoldObjects)
            {
                var s = Instantiate(sellItemPref);
                s.transform.SetParent(sellItemWrapper.transform);
                // SetParent keeps world scale by default, so the local scale is reset to one after
                // reparenting.
                s.transform.localScale = new Vector3(1, 1, 1);
                s.SetSellItem(item);
            }

            PlayerInfo.Instance.ChangeHaveGold((int)data.Gold);
        }

        public void OpenSellPanel()
        {
            gameObject.SetActive(true);

            ((TweenVec1)TweenA.Add(gameObject, 0.1f, 1)).From(0);
            SoundController.Instance.PlaySE(2001008);
        }
    }
}
