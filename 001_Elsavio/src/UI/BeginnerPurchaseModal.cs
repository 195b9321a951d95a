/*
 * A beginner purchase modal. Its close button just closes it, while its purchase button first
 * opens the gem charge modal through PlayerInfo and then closes this one. Closing sends a
 * do-not-show-today request for the BegginerPurchase appeal when the toggle is on. It then fades
 * the object out, clears the back-button modal flag and deactivates it. Unlike
 * BeginnerInsentiveModal, it exposes no close event.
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
    public class BeginnerPurchaseModal : MonoBehaviour
    {
        [SerializeField]
        private Canvas canvas;

        [SerializeField]
        private BtnCommon btnClose;

        [SerializeField]
        private BtnCommon btnPurchase;

        [SerializeField]
        private Toggle toggleNotShow;

        void Start()
        {
            canvas.worldCamera = Camera.main;
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                CloseModal();
            });

            btnClose.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            });

            btnPurchase.OnEnableClick.Subscribe(_ =>
            {
                // The charge modal opens before this one starts fading, so the two overlap during
                // the 0.2-second fade.
                PlayerInfo.Instance.OpenGemChargeModal();
                CloseModal();
            });

            btnPurchase.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_MAIN_MENU);
            });

            BackButtonController.Instance.IsModalOpen(true);
        }

        private void CloseModal()
        {
            if (toggleNotShow.isOn)
            {
                // The reply is not used, and closing does not wait for it.
                WebApiRequester.DoNotShowToday(DailyAppealID.BegginerPurchase)
                .Subscribe(_ =>
                {
                });
            }

            // The back-button modal flag is cleared only after the fade ends, so the back button
            // still sees a modal as open while it fades.
            TweenA.Add(gameObject, 0.2f, 0f).Then(() =>
            {
                BackButtonController.Instance.IsModalOpen(false);
                gameObject.SetActive(false);
            });
        }

        public void OnToggleNotShow()
        {
            SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT);
        }
    }
}
