/*
 * Keeps one instance per scene that turns each Escape press (the device back key) into one close
 * signal. Screens report their open state through the Is… setters, and Update checks the flags
 * from the innermost layer outward and fires only the first match, or OnBack when none is set.
 * Each layer is a single bool, so two screens on the same layer share it, and whichever closes
 * first clears it.
 */
using UniRx;
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// 端末の戻るボタン。開いている一番上の層に閉じる通知を流す (共通パーツの子、共通パーツ、モーダルの子、
    /// モーダルの順)。何も開いていなければ OnBack。通知は全ての購読者に届くので、各画面は自分が開いているかを見る。
    /// シーンごとに作られ、フラグはシーンと共に消える。
    /// </summary>
    public class BackButtonController : MonoBehaviour
    {
        public Subject<bool> OnBack = new Subject<bool>();
        public Subject<bool> OnCloseModal = new Subject<bool>();
        public Subject<bool> OnCloseModalChild = new Subject<bool>();
        public Subject<bool> OnCloseCommonParts = new Subject<bool>();
        public Subject<bool> OnCloseCommonPartsChild = new Subject<bool>();

        private static BackButtonController _instance;
        /// <summary>
        /// Starts enabled; IsEnable(false) makes Update ignore every press.
        /// </summary>
        private bool _isEnable = true;
        private bool _isModalOpen;
        private bool _isModalChildOpen;
        private bool _isCommonPartsOpen;
        private bool _isCommonPartsChildOpen;

        public static BackButtonController Instance
        {
            get
            {
                // The object is created on first access and is not kept across scenes, so after a
                // scene change the next access creates a new one with every flag cleared.
                if (_instance == null)
                {
                    _instance = new GameObject("BackButtonController").AddComponent<BackButtonController>();
                }
                return _instance;
            }
        }

        public void IsEnable(bool isEnable) { _isEnable = isEnable; }
        public void IsModalOpen(bool isOpen) { _isModalOpen = isOpen; }
        public void IsModalChildOpen(bool isOpen) { _isModalChildOpen = isOpen; }
        public void IsCommonPartsOpen(bool isOpen) { _isCommonPartsOpen = isOpen; }
        public void IsCommonPartsChildOpen(bool isOpen) { _isCommonPartsChildOpen = isOpen; }

        private void Update()
        {
            if (!_isEnable || !Input.GetKeyDown(KeyCode.Escape))
            {
                return;
            }
            // Example: with a modal and its child panel open, only OnCloseModalChild fires, and
            // the modal needs a second press.
            if (_isCommonPartsChildOpen) OnCloseCommonPartsChild.OnNext(true);
            else if (_isCommonPartsOpen) OnCloseCommonParts.OnNext(true);
            else if (_isModalChildOpen) OnCloseModalChild.OnNext(true);
            else if (_isModalOpen) OnCloseModal.OnNext(true);
            else OnBack.OnNext(true);
        }
    }
}
