/*
 * Confirmation modal built on SimpleModal. The quit button calls Application.Quit, while closing
 * by button or back key comes from the base class.
 */
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// アプリを終えるかの確認。決定で終了、取り消し (または戻るボタン) で閉じる。
    /// </summary>
    public class QuitApplicationPanel : SimpleModal
    {
        [SerializeField] BtnCommon btnQuit;

        void Awake()
        {
            btnQuit.OnEnableClick.Subscribe(_ => Application.Quit()).AddTo(this);
            // Both subscriptions end with the component via AddTo.
            btnQuit.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE((uint)SoundController.SECode.SeTap)).AddTo(this);
        }

        public void OpenQuitApplication()
        {
            Open();
        }
    }
}
