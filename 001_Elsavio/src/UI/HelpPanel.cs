/*
 * Each open draws a tip from the help master, clears the body and rebuilds one button per help
 * category. Each button holds its own category, so pressing it shows that category's body text.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// ヘルプ。開くたびにヘルプマスタから一言 (Tip) を引き、項目の見出しを並べる。見出しを押すとその本文を出す。
    /// </summary>
    public class HelpPanel : PlayerStatusChildPanel
    {
        [SerializeField] Text txtTip;
        [SerializeField] GameObject categoryWrapper;
        [SerializeField] BtnCommon categoryPref;
        [SerializeField] Text txtHelpBody;

        public void OpenHelpPanel()
        {
            var helpMaster = GlobalContainer.MasterManager.HelpMaster;
            var localization = GlobalContainer.LocalizationManager;
            txtTip.text = localization.GetText(helpMaster.LotTip().TextKey);
            // The body is cleared so text from an earlier opening is not shown before a category
            // is chosen.
            txtHelpBody.text = string.Empty;
            foreach (Transform t in categoryWrapper.transform)
            {
                Destroy(t.gameObject);
            }
            foreach (var category in helpMaster.GetHelpCategories())
            {
                // The per-iteration copy binds each button's click handler to its own category.
                var helpCategory = category;
                var button = Instantiate(categoryPref);
                button.transform.SetParent(categoryWrapper.transform);
                button.transform.localScale = Vector3.one;
                var title = button.GetComponentInChildren<Text>();
                // A template without a Text child still works but shows no title.
                if (title != null)
                {
                    title.text = localization.GetText(helpCategory.TitleTextKey);
                }
                button.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));
                button.OnEnableClick.Subscribe(_ => txtHelpBody.text = localization.GetText(helpCategory.BodyTextKey));
            }
            Open();
        }
    }
}
