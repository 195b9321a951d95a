/*
 * A paid arena BP recovery modal. Open stores the event ID, resets the one-request guard and
 * compares a cost of 60 with the player's TotalGem to choose the enough or not-enough layout. OK
 * calls RecoverArenaEventBPResponse and writes the returned PlayerStatus into PlayerInfo. It then
 * emits the returned ArenaEventPlayer on OnRecoverRemainNum and closes. Cancel and the close
 * button only fade the modal out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Request;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Event.ArenaEvent;
using UniRx;
using UniRx.Triggers;
using Elsavio.Event.ArenaEvent;

namespace Elsavio.UI
{
    public class EventArenaRecoverModal : MonoBehaviour
    {
        [SerializeField]
        private Text txtNeedGem;

        [SerializeField]
        private Text txtCurrentRemainNum;

        [SerializeField]
        private Text txtMaxRemainNum;

        [SerializeField]
        private GameObject iconGem;

        [SerializeField]
        private GameObject enoughWrapper;      // お金足りてる時

        [SerializeField]
        private GameObject notEnoughWrapper;      // お金足りてない時

        [SerializeField]
        private BtnCommon btnOK;

        [SerializeField]
        private BtnCommon btnCancel;

        [SerializeField]
        private BtnCommon btnClose;

        private uint eventID;

        /// <summary>
        /// Reset only in Open; once a request is sent, it stays true until the modal is opened
        /// again, whatever the request's outcome.
        /// </summary>
        private bool recovering;

        /// <summary>
        /// Emits the updated arena player once per successful recovery, after PlayerInfo already
        /// holds the new status.
        /// </summary>
        public Subject<ArenaEventPlayer> OnRecoverRemainNum = new Subject<ArenaEventPlayer>();

        void Start()
        {
            // OK sends only one request each time the panel is opened.
            // This stops repeated paid requests, while a later Open can send again.
            btnOK.OnEnableClick.Subscribe(_ =>
            {
                if (recovering) return;
                recovering = true;
                RecoverRemainNum();
            });

            btnOK.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_BUY);
            });

            btnCancel.OnEnableClick.Subscribe(_ =>
            {
                Close();
            });

            btnCancel.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            });

            btnClose.OnEnableClick.Subscribe(_ =>
            {
                Close();
            });

            btnClose.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            });
        }

        private void RecoverRemainNum()
        {
            // Do runs before the Subscribe callback, so PlayerInfo has the new status before
            // OnRecoverRemainNum listeners react and before the modal closes.
            WebApiRequester.RecoverArenaEventBPResponse(eventID)
            .Do(res => PlayerInfo.Instance.UpdatePlayerStatus(res.PlayerStatus))
            .Subscribe(res =>
            {
                OnRecoverRemainNum.OnNext(res.ArenaEventPlayer);
                Close();
            });
        }

        /// <summary>
        /// パネルを閉じる
        /// </summary>
        private void Close() {
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                gameObject.SetActive(false);
            });
        }

        public void Open(uint eID)
        {
            // Example: with TotalGem 50, 60 > 50 selects the not-enough layout. With TotalGem 60
            // or more, the enough layout shows and the remain texts read 0 and 3.
            uint totalBP = 60;
            eventID = eID;
            recovering = false;

            if (totalBP > PlayerInfo.Instance.GetPlayerStatus().TotalGem)
            {
                txtNeedGem.text = totalBP.ToString();
                enoughWrapper.SetActive(false);
                notEnoughWrapper.SetActive(true);
            }
            else
            {
                txtNeedGem.text = totalBP.ToString();
                txtCurrentRemainNum.text = "0";
                txtMaxRemainNum.text = "3";
                enoughWrapper.SetActive(true);
                notEnoughWrapper.SetActive(false);
            }

            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0);
        }
    }
}
