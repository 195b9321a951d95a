/*
 * System-error panel that toggles its retry button from the modal parameters and forwards retry,
 * cancel and support-scene buttons to AbstractPanel.
 */
using UnityEngine;

namespace Elsavio.GlobalModal
{
    /// <summary>
    /// 通信エラー。パラメータ 0 番がリトライ可否で、不可のときはリトライボタンを出さない。
    /// </summary>
    public class SystemErrorPanel : AbstractPanel
    {
        [SerializeField]
        private GameObject _retryButton;

        public override void SetTexts(string textKey)
        {
            base.SetTexts(textKey);
            var parameters = GlobalContainer.GlobalModalHandler.CurrentParameters;
            // Empty parameters show the button; otherwise index 0 must be a boxed bool, so false
            // hides it.
            _retryButton.SetActive(parameters.Length == 0 || (bool)parameters[0]);
        }

        public void Retry()
        {
            _retry();
        }

        public void Cancel()
        {
            _cancel();
        }

        public void TransitToCustomerSupportScene()
        {
            _transitToCustomerSupportScene();
        }
    }
}
