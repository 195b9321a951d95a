/*
 * A panel that shows how many event coins were received. OpenReceivePanel writes the amount and
 * fades the panel in. Either the close button or the overlay fades the panel out and deactivates
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.WebApi;
using Elsavio.Core.WebApi.Response.Ranking;
using Elsavio.Core.Game.Ranking;
using System;

namespace Elsavio.UI
{
    public class EventArenaReceivePanel : MonoBehaviour
    {
        [SerializeField]
        private Text txtEventCoinNum;

        [SerializeField]
        private BtnCommon btnClose;

        [SerializeField]
        private BtnCommon btnCloseOverlay;

        void Start()
        {
            btnClose.OnEnableClick.Subscribe(_ => {
                CloseSellPanel();
            });

            btnClose.OnPlaySE.Subscribe(_ => {
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            });

            btnCloseOverlay.OnEnableClick.Subscribe(_ => {
                CloseSellPanel();
            });

            btnCloseOverlay.OnPlaySE.Subscribe(_ => {
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            });
        }

        private void CloseSellPanel()
        {
            TweenA.Add(gameObject, 0.1f, 0f).Then(() => {
                gameObject.SetActive(false);
            });
        }

        public void OpenReceivePanel(uint receivePoint)
        {
            // "#,0" adds group separators and always shows at least one digit. For example,
            // 1234567 becomes "1,234,567" under a comma-grouping culture and 0 stays "0"; a
            // carriage return is appended.
            txtEventCoinNum.text = string.Format("{0:#,0}\r", receivePoint);
            // The text is set before activation, so the panel never fades in showing an earlier
            // amount.
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0);

        }
    }
}
