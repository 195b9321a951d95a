/*
 * Moves a content strip one page width at a time, with the index clamped to the page count. The
 * prev and next buttons step the index and show only when a page exists in that direction. Every
 * move, including Init and clamped presses, reports the resulting page through OnScrollEnd.
 */
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// 一枚ずつぴったり止まる横スクロール。前後のボタンでページを送り、止まったページの番号を OnScrollEnd に流す。
    /// </summary>
    public class JustScroller : MonoBehaviour
    {
        [SerializeField] RectTransform content;
        [SerializeField] BtnCommon btnPrev;
        [SerializeField] BtnCommon btnNext;

        public Subject<int> OnScrollEnd = new Subject<int>();

        int panelNum;
        int currentIndex;

        void Start()
        {
            btnPrev.OnEnableClick.Subscribe(_ => MoveContent(currentIndex - 1));
            btnNext.OnEnableClick.Subscribe(_ => MoveContent(currentIndex + 1));
            btnPrev.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT));
            btnNext.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT));
        }

        public void Init(int num)
        {
            panelNum = num;
            MoveContent(0);
        }

        /// <summary>
        /// ページ数を増減する。今のページが無くなったら最後のページへ。
        /// </summary>
        public void ChangePanelNum(int diff)
        {
            panelNum += diff;
            // With three pages on page 2, a diff of -1 leaves two pages and moves to page 1.
            // Otherwise only the buttons are refreshed.
            if (currentIndex >= panelNum) MoveContent(panelNum - 1);
            else _setButtons();
        }

        public void MoveContent(int index)
        {
            // An index below 0 becomes 0 and one past the end becomes the last page. With no
            // pages, Min gives -1 and Max brings it back to 0.
            currentIndex = System.Math.Max(0, System.Math.Min(index, panelNum - 1));
            var width = GetComponent<RectTransform>().sizeDelta.x;
            // The offset is the scroller's own width times the page: a width of 720 on page 2
            // gives x = -1440.
            content.localPosition = new Vector3(-width * currentIndex, 0, 0);
            _setButtons();
            OnScrollEnd.OnNext(currentIndex);
        }

        private void _setButtons()
        {
            btnPrev.gameObject.SetActive(currentIndex > 0);
            btnNext.gameObject.SetActive(currentIndex < panelNum - 1);
        }
    }
}
