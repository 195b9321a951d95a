/*
 * Shows a modal that names a locked game content and its open condition, both read from
 * localization keys built from one content name. OpenPanel fills the two texts, fades the panel in
 * and registers a modal with the back-button controller. ClosePanel fades it out and undoes both.
 * Clicking the overlay or pressing back closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Uween;
using Elsavio.Localization;

namespace Elsavio.UI
{
    public class OpenConditionPanel : MonoBehaviour
    {
        [SerializeField] Text txtContentName = null;
        [SerializeField] Text txtOpenCondition = null;
        [SerializeField] BtnCommon overlay = null;
        bool isOpen = false;

        void Start ()
        {
            overlay.OnEnableClick.Subscribe (_ => {
                ClosePanel();
            });

            overlay.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001001);
            });

            BackButtonController.Instance.OnCloseModal.Subscribe (_ => {
                // The flag limits back-button closes to the time after this panel was opened.
                if (!isOpen) return;
                
                ClosePanel();
                SoundController.Instance.PlaySE(2001003);

            }).AddTo(this);
        }

        public void OpenPanel (string contentName)
        {
            var lm = GlobalContainer.LocalizationManager;
            isOpen = true;
            // For example, contentName "Arena" reads the keys "Game.GameContent.Arena" and
            // "Game.OpenCondition.Arena".
            txtContentName.text = lm.GetText ("Game.GameContent." + contentName);
            txtOpenCondition.text = lm.GetText ("Game.OpenCondition." + contentName);
            gameObject.SetActive (true);
            TweenA.Add (gameObject, 0.1f, 1).From (0);
            BackButtonController.Instance.IsModalOpen (true);
            SoundController.Instance.PlaySE(2001001);
        }

        public void ClosePanel ()
        {
            TweenA.Add (gameObject, 0.1f, 0)
                .Then (() => {
                    isOpen = false;
                    gameObject.SetActive (false);
                    BackButtonController.Instance.IsModalOpen (false);
                });
        }
    }
}
