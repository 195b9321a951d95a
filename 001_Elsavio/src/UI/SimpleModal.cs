/*
 * Base modal whose only action is closing. Open fades in over 0.1 s and registers with
 * BackButtonController. Close clears isOpen and the modal flag at once, before its fade-out ends,
 * so the back key stops targeting this modal immediately.
 */
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// 閉じるだけのモーダル (ヘルプなど)。閉じるボタンか端末の戻るボタンで閉じる。
    /// </summary>
    public class SimpleModal : MonoBehaviour
    {
        [SerializeField] BtnCommon btnClose;
        bool isOpen;

        void Start()
        {
            btnClose.OnEnableClick.Subscribe(_ => Close()).AddTo(this);
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL)).AddTo(this);
            // The back key closes the modal only while isOpen is set. It plays the close sound
            // here because it does not pass through btnClose.
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen) return;
                Close();
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            }).AddTo(this);
        }

        public void Open()
        {
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        public void Close()
        {
            isOpen = false;
            BackButtonController.Instance.IsModalOpen(false);
            // The object is deactivated only after the 0.1 s fade reaches 0.
            TweenA.Add(gameObject, 0.1f, 0f).Then(() => gameObject.SetActive(false));
        }
    }
}
