/*
 * A beginner incentive modal. On start it points its canvas at the main camera, scrolls its
 * content to the top and tells BackButtonController that a modal is open. When closed, it sends a
 * do-not-show-today request for the BeginnerStoryReward appeal if the toggle is on. It then fades
 * out, clears the modal flag, emits true on OnCloseModal and deactivates itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.WebApi.Response.DailyAppeal;
using Elsavio.DailyAppeal;
using Elsavio.Core.Game.DailyAppeal;

namespace Elsavio.UI
{
    public class BeginnerInsentiveModal : MonoBehaviour
    {
        [SerializeField]
        private Canvas canvas;

        [SerializeField]
        private BtnCommon btnClose;

        [SerializeField]
        private Toggle toggleNotShow;

        [SerializeField]
        private ScrollRect scroller;

        /// <summary>
        /// Emits true once per close, after the fade and before the object is deactivated, so
        /// listeners can resume a flow that waited on this modal.
        /// </summary>
        public Subject<bool> OnCloseModal = new Subject<bool>();

        void Start()
        {
            canvas.worldCamera = Camera.main;
            // 1 is the top of a vertical ScrollRect, so the content always opens at its start.
            scroller.verticalNormalizedPosition = 1;
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                CloseModal();
            });

            btnClose.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            });

            BackButtonController.Instance.IsModalOpen(true);
        }

        private void CloseModal()
        {
            if (toggleNotShow.isOn)
            {
                // The reply is not used, and the fade below starts at once without waiting for the
                // request.
                WebApiRequester.DoNotShowToday(DailyAppealID.BeginnerStoryReward)
                .Subscribe(_ =>
                {
                });
            }

            // The back-button flag, the close event and deactivation all wait until the 0.2-second
            // tween to 0 completes.
            TweenA.Add(gameObject, 0.2f, 0f).Then(() =>
            {
                BackButtonController.Instance.IsModalOpen(false);
                OnCloseModal.OnNext(true);
                gameObject.SetActive(false);
            });
        }

        /// <summary>
        /// Only plays a sound; the toggle's state is read later, when the modal closes.
        /// </summary>
        public void OnToggleNotShow()
        {
            SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT);
        }
    }
}
