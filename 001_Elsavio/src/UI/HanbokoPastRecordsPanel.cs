/*
 * Runs a modal list of past daily results. SetRecords adds a record piece per finished day, and
 * OpenRecords fades the panel in and flags the modal as open to the back button controller.
 * CloseRecords fades it out and then disables it. Both buttons and the back button lead to
 * CloseRecords, and isOpen limits the back button to an open panel.
 */
using System;
using UnityEngine;
using UniRx;
using Uween;
using Elsavio.Core.WebApi.Response.Event.HanbokoEvent;
using Elsavio.Event.HanbokoEvent;

namespace Elsavio.UI
{
    public class HanbokoPastRecordsPanel : MonoBehaviour
    {
        [SerializeField]
        private GameObject recordsWrapper;

        [SerializeField]
        private HanbokoRecordPiece recordPiecePref;

        [SerializeField]
        private GameObject noRankingAlert;

        [SerializeField]
        private BtnCommon btnClose;

        [SerializeField]
        private BtnCommon btnOverlay;

        /// <summary>
        /// Set on open and cleared only when the close fade ends.
        /// </summary>
        private bool isOpen;

        private void Start()
        {
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                CloseRecords();
            });

            btnClose.OnPlaySE.Subscribe(_ => {
                SoundController.Instance.PlaySE(2001003);
            });

            btnOverlay.OnEnableClick.Subscribe(_ =>
            {
                CloseRecords();
            });

            btnOverlay.OnPlaySE.Subscribe(_ => {
                SoundController.Instance.PlaySE(2001003);
            });

            BackButtonController.Instance.OnCloseModal.Subscribe(_ => {
                if (!isOpen) return;
                CloseRecords();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        public void SetRecords(uint currentDay, HanbokoEventForceActivityResponse[] ownActivities, HanbokoEventForceActivityResponse[] otherActivities)
        {
            // Walks from newest to oldest, so the latest finished day is added first; own and
            // other entries are read at the same index and must match by day. Only days before
            // currentDay are added: with currentDay 3, days 2 and 1 appear.
            for (int i = ownActivities.Length - 1; i > -1 ; i--)
            {
                if (currentDay > ownActivities[i].Day)
                {
                    HanbokoRecordPiece piece = Instantiate(recordPiecePref);
                    piece.transform.SetParent(recordsWrapper.transform);
                    piece.transform.localScale = new Vector3(1, 1, 1);

                    piece.SetRecordPiece(ownActivities[i], otherActivities[i]);
                    // The no-ranking alert stays visible only if no piece was added.
                    noRankingAlert.SetActive(false);
                }
            }
        }

        public void OpenRecords()
        {
            isOpen = true;

            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1)
                .From(0);
            BackButtonController.Instance.IsModalOpen(true);
        }

        public void CloseRecords()
        {
            TweenA.Add(gameObject, 0.1f, 0)
                .Then(() =>
                {
                    isOpen = false;

                    gameObject.SetActive(false);
                    BackButtonController.Instance.IsModalOpen(false);
                });
        }
    }
}
