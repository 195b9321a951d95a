/*
 * A confirmation panel that fades in when opened, then fades out and deactivates itself when any
 * of its three buttons is clicked. Only the OK button publishes a decision, sending true through
 * OnDecideCacheClear; cancel and overlay close without publishing, so subscribers never receive
 * false from this code. OK plays its own sound effect, while cancel and overlay share a different
 * one.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.UI;
using Uween;

namespace Elsavio.Login
{
    public class CacheClearConfirmPanel : MonoBehaviour
    {
        public Subject<bool> OnDecideCacheClear = new Subject<bool>();

        [SerializeField]
        private BtnCommon btnOK;
        [SerializeField]
        private BtnCommon btnCancel;
        [SerializeField]
        private BtnCommon btnOverlay;

        private void Start()
        {
            btnOK.OnEnableClick.Subscribe(_ =>
            {
                OnDecideCacheClear.OnNext(true);
                CloseCacheClearConfirm();
            });
            btnOK.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001001);
            });
            btnCancel.OnEnableClick.Subscribe(_ =>
            {
                CloseCacheClearConfirm();
            });
            btnCancel.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003);
            });
            btnOverlay.OnEnableClick.Subscribe(_ =>
            {
                CloseCacheClearConfirm();
            });
            btnOverlay.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003);
            });
        }

        private void CloseCacheClearConfirm()
        {
            // The object is deactivated only after the 0.1 second alpha tween to 0 finishes, so
            // the fade-out stays visible.
            TweenA.Add(this.gameObject, 0.1f, 0).Then(() =>
            {
                gameObject.SetActive(false);
            });
        }

        public void OpenCacheClearConfirm()
        {
            this.gameObject.SetActive(true);
            // From(0) resets alpha, so each opening fades in over 0.1 seconds to fully opaque.
            TweenA.Add(this.gameObject, 0.1f, 1).From(0);
        }
    }
}
