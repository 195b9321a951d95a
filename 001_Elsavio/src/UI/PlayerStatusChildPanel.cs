/*
 * Base for child panels that open over the profile. Subclasses call Open to fade in and register a
 * child modal with BackButtonController, and Close fades out and unregisters it. The class listens
 * to OnCloseModalChild, not OnCloseModal, so the back key closes this layer apart from top-level
 * modals.
 */
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// プロフィールの上に開く子パネルの共通部分: フェードで開閉し、閉じるボタンと戻るボタン (子モーダル) で閉じる。
    /// </summary>
    public abstract class PlayerStatusChildPanel : MonoBehaviour
    {
        [SerializeField] protected BtnCommon btnClose;

        protected bool isOpen;

        /// <summary>
        /// Subclasses that override Start must call base.Start to keep the close-button and
        /// back-key wiring.
        /// </summary>
        protected virtual void Start()
        {
            btnClose.OnEnableClick.Subscribe(_ => Close());
            // 2001003 is the same value as SoundController.SE_ID.ID_TAP_CLOSE_MODAL.
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003));
            BackButtonController.Instance.OnCloseModalChild.Subscribe(_ =>
            {
                if (!isOpen) return;
                Close();
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        protected void Open()
        {
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalChildOpen(true);
        }

        /// <summary>
        /// isOpen and the child-modal flag are cleared only once the fade-out has finished.
        /// </summary>
        protected virtual void Close()
        {
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalChildOpen(false);
            });
        }
    }
}
