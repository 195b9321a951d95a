/*
 * Runs the present box. Init wires the buttons and the back key, then fetches the list once and
 * hands it to _setPresentBoxes, which rebuilds the rows and the badge. Receiving one present or
 * all of them works the same way. The processing overlay is shown and the request sent. On reply,
 * the list is rebuilt from the boxes the server returns, a result view opens, and PlayerInfo is
 * asked to refresh holdings. The window fades over 0.1 s and reports modal state to
 * BackButtonController. Buttons respond only after Init, since all subscriptions are made there.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using PresentBoxData = Elsavio.Core.WebApi.Response.PresentBox.PresentBox;

namespace Elsavio.UI
{
    /// <summary>
    /// プレゼント箱。Init で一覧を読んでバッジに件数を出し、開くと一件ずつ並べる。一件の受け取りは報酬モーダルに、
    /// 一括受け取りは受け取ったもの全部を PresentBoxBulkReceivePanel に出す。どちらも残りの箱で並べ直し、所持を読み直す。
    /// </summary>
    public class PresentBoxController : MonoBehaviour
    {
        [SerializeField] BtnCommon btnPresentBox;
        [SerializeField] GameObject iconNotice;
        [SerializeField] Text txtNoticeNum;
        [SerializeField] GameObject presentBoxWindow;
        [SerializeField] GameObject presentWrapper;
        [SerializeField] PresentBoxPiece presentPiecePref;
        [SerializeField] GameObject alertNoPresent;
        [SerializeField] BtnCommon btnReceiveAll;
        [SerializeField] BtnCommon btnClose;
        [SerializeField] PresentBoxBulkReceivePanel bulkReceivePanel;
        [SerializeField] GetRewardModal getRewardModal;
        [SerializeField] GameObject processing;

        private bool isOpen;

        public void Init()
        {
            btnPresentBox.OnEnableClick.Subscribe(_ => OpenPresentBox());
            btnPresentBox.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));
            btnReceiveAll.OnEnableClick.Subscribe(_ => ReceiveAll());
            btnReceiveAll.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001005));
            btnClose.OnEnableClick.Subscribe(_ => ClosePresentBox());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
            // The back key closes the window only while it is open. It plays the close sound here
            // because it bypasses btnClose.
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen) return;
                ClosePresentBox();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);

            // The first load sets the badge even while the window is closed.
            Elsavio.PresentBox.WebApiRequester.List().Subscribe(res => _setPresentBoxes(res.PresentBoxes)).AddTo(this);
        }

        public void OpenPresentBox()
        {
            isOpen = true;
            presentBoxWindow.SetActive(true);
            TweenA.Add(presentBoxWindow, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        private void ClosePresentBox()
        {
            TweenA.Add(presentBoxWindow, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                presentBoxWindow.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }

        private void Receive(PresentBoxData presentBox)
        {
            processing.SetActive(true);
            // The request takes an array of IDs. Here it always holds just the tapped box's ID.
            Elsavio.PresentBox.WebApiRequester.Receive(new[] { presentBox.ID }).Subscribe(res =>
            {
                processing.SetActive(false);
                // The reply carries the remaining boxes, so the whole list is replaced rather than
                // one row removed.
                _setPresentBoxes(res.PresentBoxes);
                // Possession objects from every received box are flattened into one array for the
                // modal, titled with the tapped box's text. For example, one box holding 2 items
                // gives a 2-element array.
                getRewardModal.OpenModal(res.ReceivedPresentBoxes.SelectMany(received => received.PossessionObjects).ToArray(), GlobalContainer.LocalizationManager.GetText(presentBox.TextKey));
                PlayerInfo.Instance.UpdatePlayerStatus();
            }).AddTo(this);
        }

        private void ReceiveAll()
        {
            processing.SetActive(true);
            Elsavio.PresentBox.WebApiRequester.ReceiveCollectively().Subscribe(res =>
            {
                processing.SetActive(false);
                _setPresentBoxes(res.PresentBoxes);
                bulkReceivePanel.OpenBulkReceivePanel(res.ReceivedPresentBoxes);
                PlayerInfo.Instance.UpdatePlayerStatus();
            }).AddTo(this);
        }

        /// <summary>
        /// Rebuilds the list from scratch and derives the empty alert, the receive-all button and
        /// the badge from the count. With zero boxes, the alert shows, receive-all is disabled and
        /// the badge is hidden, though its text is still set to "0".
        /// </summary>
        private void _setPresentBoxes(PresentBoxData[] presentBoxes)
        {
            foreach (Transform t in presentWrapper.transform)
            {
                // Destroy is deferred to the end of the frame, so removing children inside this
                // loop does not disturb the iteration.
                Destroy(t.gameObject);
            }
            foreach (var presentBox in presentBoxes)
            {
                // Each row's OnReceive handler captures its own box through this local.
                var data = presentBox;
                var piece = Instantiate(presentPiecePref);
                piece.transform.SetParent(presentWrapper.transform);
                piece.transform.localScale = Vector3.one;
                piece.SetPresentBox(data);
                piece.OnReceive.Subscribe(_ => Receive(data));
            }
            alertNoPresent.SetActive(presentBoxes.Length == 0);
            btnReceiveAll.SetEnable(presentBoxes.Length > 0);
            iconNotice.SetActive(presentBoxes.Length > 0);
            txtNoticeNum.text = presentBoxes.Length.ToString();
        }
    }
}
