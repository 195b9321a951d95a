/*
 * Loads its configured scene when tapped while enabled. It keeps the lock image in step with the
 * enabled state, and can play an unlock animation that ends by enabling itself.
 */
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// 画面 (シーン) へ移るボタン。有効なときのタップで UILoading からそのシーンへ移る。
    /// 無効 (未開放) の間は鍵を見せ、タップは OnDisableClick だけを流す。
    /// </summary>
    public class BtnLoadLevel : BtnCommon
    {
        [SerializeField] string sceneName;
        [SerializeField] GameObject imgLock;

        void Start()
        {
            // AddTo ties both subscriptions to this component's lifetime.
            OnEnableClick.Subscribe(_ => UILoading.Instance.LoadScene(sceneName)).AddTo(this);
            OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_MAIN_MENU)).AddTo(this);
        }

        public void SetSceneName(string name)
        {
            sceneName = name;
        }

        /// <summary>
        /// 有効・無効を切り替え、鍵を合わせる。isShow なら隠れていたボタンも表示する。
        /// </summary>
        public void SetEnable(bool enable, bool isShow)
        {
            SetEnable(enable);
            // The lock image always mirrors the state, shown when disabled and hidden when
            // enabled.
            imgLock.SetActive(!enable);
            if (isShow)
            {
                gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 初めて開放したときの演出: 鍵が膨らんで消えてから有効になる。
        /// </summary>
        public void StartUnlockAnimation()
        {
            // The lock is made visible first so the animation has something to show, even if it
            // was hidden.
            imgLock.SetActive(true);
            // After both tweens chain, SetEnable(true, false) enables the button and hides the
            // lock, without forcing the button to show.
            TweenSXY.Add(imgLock, 0.3f, 1.3f).Then(() =>
                TweenA.Add(imgLock, 0.3f, 0f).Then(() => SetEnable(true, false)));
        }
    }
}
