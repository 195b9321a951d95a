/*
 * Shows a terms modal that fades in over 0.1 seconds, and reports the player's agree or decline
 * choice through OnCloseTerms and OnCancelTerms after fading out. It also tells the back-button
 * controller a modal is open, so the back button acts as a decline.
 */
using UnityEngine;

using UniRx;

namespace Elsavio.Login
{
    public class TermsPanel : MonoBehaviour
    {
        [SerializeField] BtnCommon btnAgreeTerms;
        [SerializeField] BtnCommon btnNotAgreeTerms;

        /// <summary>
        /// Set by OpenTerms and cleared only after the fade-out, so the back-button handler ignores
        /// presses while the panel is closed.
        /// </summary>
        bool isOpen = false;

        public Subject<bool> OnCloseTerms = new Subject<bool>();
        public Subject<bool> OnCancelTerms = new Subject<bool>();

        void Start()
        {
            btnAgreeTerms.OnEnableClick.Subscribe(_ =>
            {
                CloseTerms();
            });
            btnAgreeTerms.OnPlaySE.Subscribe(_ =>
            {
                UI.SoundController.Instance.PlaySE(2001001);
            });

            btnNotAgreeTerms.OnEnableClick.Subscribe(_ =>
            {
                CancelTerms();
            });
            btnNotAgreeTerms.OnPlaySE.Subscribe(_ =>
            {
                UI.SoundController.Instance.PlaySE(2001003);
            });
            
            // Disposed together with this component through AddTo.
            UI.BackButtonController.Instance.OnCloseModal.Subscribe(_ => 
            {
                if (!isOpen) return;
                CancelTerms();
                UI.SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);
        }

        public void OpenTerms()
        {
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0.0f);
            UI.BackButtonController.Instance.IsModalOpen(true);
        }

        public void CloseTerms()
        {
            // Fires OnCloseTerms only after the fade completes, so subscribers see the panel
            // already inactive and the modal flag cleared.
            TweenA.Add(gameObject, 0.1f, 0f).Then(delegate () 
            {
                isOpen = false;
                gameObject.SetActive(false);
                UI.BackButtonController.Instance.IsModalOpen(false);
                OnCloseTerms.OnNext(true);
            } );
        }

        public void CancelTerms()
        {
            TweenA.Add(gameObject, 0.1f, 0f).Then(delegate () 
            {
                isOpen = false;
                gameObject.SetActive(false);
                UI.BackButtonController.Instance.IsModalOpen(false);
                OnCancelTerms.OnNext(true);
            } );
        }
    }
}
