/*
 * Confirmation dialog that, once confirmed, opens an external page. The address comes from the
 * config master and is chosen by the urlKey set in the inspector. OpenPanel fades the dialog in
 * and registers it as a child modal with the back-button controller. ClosePanel fades it out, and
 * only at the end of the fade does it clear isOpen, hide the object and unregister. OK closes the
 * dialog and opens the URL, while Cancel or back only closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Uween;

namespace Elsavio.UI
{
    public class OpenURLPanel : MonoBehaviour
    {
        private const string OFFICIAL_SITE_KEY = "official";
        private const string OFFICIAL_WIKI_KEY = "wiki";
        private const string LICENSE_KEY = "license";
        private const string TWITTER_KEY = "twitter";

        [SerializeField] BtnCommon btnOK = null;
        [SerializeField] BtnCommon btnCancel = null;
        [SerializeField] string urlKey = null;
        bool isOpen = false;

        void Start ()
        {
            // btnOK may be left unassigned, which gives a dialog with only a cancel path.
            if (btnOK != null) {
                btnOK.OnEnableClick.Subscribe (_ => {
                    GoToWebSite ();
                });

                btnOK.OnPlaySE.Subscribe (_ => {
                    SoundController.Instance.PlaySE(2001001);
                });
            }

            btnCancel.OnEnableClick.Subscribe (_ => {
                ClosePanel();
            });

            btnCancel.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001003);
            });

            // Uses the child-modal back event, matching the IsModalChildOpen calls in OpenPanel
            // and ClosePanel.
            BackButtonController.Instance.OnCloseModalChild.Subscribe (_ => {
                if (!isOpen) return;
                
                ClosePanel();
                SoundController.Instance.PlaySE(2001003);

            }).AddTo(this);
        }

        void GoToWebSite ()
        {
            // If urlKey matches none of the four keys, url keeps this initial value and is still
            // passed to OpenURL.
            string url = string.Empty;

            if (urlKey == OFFICIAL_SITE_KEY) {
                url = GlobalContainer.MasterManager.ConfigMaster.GetOfficialWebsiteUrl ();
            } else if (urlKey == OFFICIAL_WIKI_KEY) {
                url = GlobalContainer.MasterManager.ConfigMaster.GetOfficialWikiUrl ();
            } else if (urlKey == LICENSE_KEY) {
                url = GlobalContainer.MasterManager.ConfigMaster.GetSoftwareLicenseUrl ();
            } else if (urlKey == TWITTER_KEY) {
                url = GlobalContainer.MasterManager.ConfigMaster.GetOfficialTwitterUrl ();
            }

            // The fade-out starts here but finishes later, so the URL is opened while the panel is
            // still fading.
            ClosePanel();
            Application.OpenURL (url);
        }

        void ClosePanel ()
        {
            TweenA.Add (gameObject, 0.1f, 0)
                .Then (() => {
                    isOpen = false;
                    gameObject.SetActive (false);
                    BackButtonController.Instance.IsModalChildOpen (false);
                });
        }

        public void OpenPanel ()
        {
            isOpen = true;
            gameObject.SetActive (true);
            TweenA.Add (gameObject, 0.1f, 1).From (0);
            BackButtonController.Instance.IsModalChildOpen (true);
        }
    }
}
