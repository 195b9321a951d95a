/*
 * Opens a tabbed table panel over the page: Open shows the chosen tab, fades in and marks a
 * common-parts child as open; a tab click switches tables, and the close button or back button
 * fades out before clearing that mark.
 */
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// VIP の特典表 (画面の上に出す共通部品の子)。tables[i] が i 番目のタブの表で、タブボタンの id がその番号。
    /// </summary>
    public class VipTableModal : MonoBehaviour
    {
        [SerializeField] BtnCommon[] tabButtons;
        [SerializeField] GameObject[] tables;
        [SerializeField] BtnCommon btnClose;

        private bool isOpen;

        private void Start()
        {
            foreach (var tab in tabButtons)
            {
                tab.OnEnableClick.Subscribe(ShowTable);
                tab.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));
            }
            btnClose.OnEnableClick.Subscribe(_ => Close());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
            // The back-button stream is shared, so isOpen keeps a hidden modal from closing or
            // playing the sound.
            BackButtonController.Instance.OnCloseCommonPartsChild.Subscribe(_ =>
            {
                if (!isOpen) return;
                Close();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        public void Open(int tabIndex)
        {
            ShowTable(tabIndex);
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsCommonPartsChildOpen(true);
        }

        private void ShowTable(int tabIndex)
        {
            for (int i = 0; i < tables.Length; i++)
            {
                // Exactly one table is shown when tabIndex is in range; an out-of-range index
                // hides them all.
                tables[i].SetActive(i == tabIndex);
            }
            foreach (var tab in tabButtons)
            {
                tab.SetSelect(tab.id == tabIndex);
            }
        }

        private void Close()
        {
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                // State is reset only after the fade-out, so isOpen stays true during the 0.1 s
                // fade.
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsCommonPartsChildOpen(false);
            });
        }
    }
}
