/*
 * Shows the items just received from one or more present boxes. OpenBulkReceivePanel clears the
 * earlier entries, adds one SellItem row per possession object across all given boxes, then
 * activates the panel and fades it in. The close button or the overlay fades it out and
 * deactivates it. No back-button handling is registered here.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Uween;
using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Core.WebApi.Response.Players;
using Elsavio.Core.WebApi.Response.PresentBox;

namespace Elsavio.UI
{
    public class PresentBoxBulkReceivePanel : MonoBehaviour
    {
        [SerializeField] GameObject receiveItemWrapper = null;
        [SerializeField] SellItem sellItemPref = null;
        [SerializeField] BtnCommon btnClose = null;
        [SerializeField] BtnCommon btnCloseOverlay = null;

        void Start ()
        {
            btnClose.OnEnableClick.Subscribe (_ => {
                CloseReceivePanel ();
            });

            btnClose.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001003);
            });

            btnCloseOverlay.OnEnableClick.Subscribe (_ => {
                CloseReceivePanel ();
            });

            btnCloseOverlay.OnPlaySE.Subscribe (_ => {
                SoundController.Instance.PlaySE(2001003);
            });
        }

        void CloseReceivePanel ()
        {
            TweenA.Add (gameObject, 0.1f, 0).Then (() => {
                gameObject.SetActive (false);
            });
        }

        public void OpenBulkReceivePanel (Elsavio.Core.WebApi.Response.PresentBox.PresentBox[] receiveList)
        {
            // Unity defers Destroy to the end of the frame, so old rows can be removed inside this
            // loop without disturbing the iteration.
            foreach (Transform t in receiveItemWrapper.transform) {
                Destroy (t.gameObject);
            }

            // Boxes are flattened into one list: two boxes holding 3 and 1 objects produce 4 rows.
            foreach (Elsavio.Core.WebApi.Response.PresentBox.PresentBox d in receiveList) {
                foreach (PossessionObject r in d.PossessionObjects) {
                    var item = Instantiate (sellItemPref);
                    item.transform.SetParent (receiveItemWrapper.transform);
                    // Scale is reset after parenting because SetParent keeps world scale by
                    // default, which can change the local scale under a scaled canvas.
                    item.transform.localScale = new Vector3 (1, 1, 1);
                    item.SetSellItem (r);
                }
            }

            gameObject.SetActive (true);
            TweenA.Add (gameObject, 0.1f, 1).From (0);
        }
    }
}
