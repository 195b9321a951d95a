/*
 * Modal panel listing blocked players, with an unblock action on each row. OpenBlockList marks the
 * panel open, clears and refetches the rows from the chat manager, fades in and sets modal state;
 * CloseBlockList fades out and resets all of that only when the fade ends. The close button, the
 * overlay and the back button all route to CloseBlockList, and a processing spinner covers each
 * request.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Uween;
using Elsavio.Core.WebApi.Response.Chat;
using Elsavio.Core.WebApi.Response;

namespace Elsavio.UI
{
    public class MessageBlockListPanel : MonoBehaviour
    {
        [SerializeField]
        BlockListPiece blockListPiecePref;

        [SerializeField]
        GameObject blockListWrapper;

        [SerializeField]
        BtnCommon btnClose;

        [SerializeField]
        BtnCommon btnCloseOverlay;

        [SerializeField]
        AlertModal alertUnblocked;

        [SerializeField]
        GameObject processing;

        /// <summary>
        /// True from the start of OpenBlockList until the fade-out in CloseBlockList completes; the
        /// back button handler checks it.
        /// </summary>
        bool isOpen = false;

        void Start()
        {
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                CloseBlockList();
            });

            btnClose.OnPlaySE.Subscribe((_ =>
            {
                SoundController.Instance.PlaySE(2001003);
            }));

            btnCloseOverlay.OnEnableClick.Subscribe(_ =>
            {
                CloseBlockList();
            });

            btnCloseOverlay.OnPlaySE.Subscribe((_ =>
            {
                SoundController.Instance.PlaySE(2001003);
            }));

            //戻るボタンを押したらチャット画面を閉じる
            BackButtonController.Instance.OnCloseModal.Subscribe((_) =>
            {
                if (!isOpen) return;
                CloseBlockList();
                SoundController.Instance.PlaySE(2001003);
            })
            .AddTo(this);
        }

        /// <summary>
        /// The row is hidden rather than destroyed. The spinner is cleared on success or error.
        /// </summary>
        void UnblockPlayer(OtherPlayerStatus playerStatus, GameObject panel)
        {
            processing.SetActive(true);
            GlobalContainer.ChatManager.UnblockPrivateChatMessage(playerStatus.ID).Do(__ =>
            {
                processing.SetActive(false);
                alertUnblocked.OnOpen();
                panel.SetActive(false);
            }).Subscribe(_ => { }, ex => processing.SetActive(false));
        }

        void SetBlockList()
        {
            processing.SetActive(true);
            // Rows from the previous opening are destroyed before the request, so the list is
            // empty while loading.
            foreach (Transform n in blockListWrapper.transform) GameObject.Destroy(n.gameObject);
            // Rows are built inside Do, so they appear only when the request yields a result; on
            // error only the spinner is hidden.
            GlobalContainer.ChatManager.BlockPlayerList().Do(list =>
            {
                processing.SetActive(false);
                foreach (var playerStatus in list.BlockPlayers)
                {
                    var panel = Instantiate(blockListPiecePref);
                    panel.transform.SetParent(blockListWrapper.transform);
                    panel.transform.localScale = Vector3.one;

                    panel.SetPlayerInfo(playerStatus);
                    // Each row's unblock subscription is tied to this panel's lifetime, not the
                    // row's, and passes the row's GameObject so only that row is hidden.
                    panel.OnUnblock.Subscribe((ps) =>
                    {
                        UnblockPlayer(ps, panel.gameObject);
                    })
                    .AddTo(this);
                }
            }).Subscribe(_ => { }, ex => processing.SetActive(false));
        }

        public void OpenBlockList()
        {
            isOpen = true;

            SetBlockList();

            gameObject.SetActive(true);
            // Alpha fades from 0 to 1 over 0.1 s; CloseBlockList fades back to 0 over the same
            // time before deactivating.
            TweenA.Add(gameObject, 0.1f, 1).From(0);

            //Modal状態に設定
            BackButtonController.Instance.IsModalOpen(true);
        }

        public void CloseBlockList()
        {
            TweenA.Add(gameObject, 0.1f, 0).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }
    }
}
