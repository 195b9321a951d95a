/*
 * Fills a modal with an entry point's localized name, description and one row per drop rate, then
 * shows it and tells the back-button controller that a modal is open. Closing hides it and clears
 * that flag. The rows are rebuilt from a hidden template on each open. The device back button
 * closes the panel only while it is visible.
 */
using Elsavio.Core.WebApi.Response.Gacha;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 入口の詳細: 名前、説明、排出率 (種類とレア度ごとに一行、% で)。閉じるボタンか端末の戻るで閉じる。
    /// </summary>
    public class GachaDetailPanel : MonoBehaviour
    {
        [SerializeField] private Text txtName;
        [SerializeField] private Text txtDetail;
        [SerializeField] private Transform probabilityWrapper;
        [SerializeField] private Text prefProbability;
        [SerializeField] private BtnCommon btnClose;

        void Awake()
        {
            // The template row stays hidden, and each copy made from it is turned on one by one.
            prefProbability.gameObject.SetActive(false);
            btnClose.OnEnableClick.Subscribe(_ => Close());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
            BackButtonController.Instance.OnCloseModal.Subscribe(_ => {
                // Every listener gets the back-button event, so only a visible panel closes and
                // plays the close sound.
                if (gameObject.activeSelf)
                {
                    Close();
                    SoundController.Instance.PlaySE(2001003);
                }
            }).AddTo(this);
        }

        public void OpenDetailPanel(GachaEntryPoint entryPoint)
        {
            var text = GlobalContainer.LocalizationManager;
            txtName.text = text.GetText(entryPoint.TextKey + ".Name");
            txtDetail.text = text.GetText(entryPoint.TextKey + ".Detail");
            // Old rows are destroyed before new ones are added. A null probability list leaves the
            // panel with no rows.
            foreach (Transform row in probabilityWrapper)
            {
                Destroy(row.gameObject);
            }
            foreach (var probability in entryPoint.Probabilities ?? new GachaProbability[0])
            {
                var row = Instantiate(prefProbability, probabilityWrapper);
                var rarity = probability.Rarity == null ? "" : " " + text.GetText("UI.Noun.Rarity" + probability.Rarity);
                // The key is built from the category's byte value. Up to three decimals are kept,
                // so 2.5 reads "2.5%", 0.12345 reads "0.123%" and 3 reads "3%". A null rarity
                // leaves out the rarity word.
                row.text = text.GetText("UI.Noun.PossessionCategory" + (byte)probability.PossessionCategory) + rarity + string.Format(" {0:0.###}%", probability.Probability);
                row.gameObject.SetActive(true);
            }
            gameObject.SetActive(true);
            BackButtonController.Instance.IsModalOpen(true);
        }

        private void Close()
        {
            gameObject.SetActive(false);
            BackButtonController.Instance.IsModalOpen(false);
        }
    }
}
