/*
 * Opens and closes a panel with a 0.1-second tween and shows a guild point total. Both close
 * buttons run the same close path and play the same sound.
 */
using UnityEngine;
using UniRx;
using UnityEngine.UI;
using Elsavio.Core.Game.Guild;

namespace Elsavio.UI
{
    public class RaidExchangePanel : MonoBehaviour
    {
        [SerializeField] private Text txtGuildPoint;
        [SerializeField] private BtnCommon btnClose;
        [SerializeField] private BtnCommon btnCloseOverlay;

        void Start()
        {
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                ClosePanel();
            });
            btnClose.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003u);

            });
            btnCloseOverlay.OnEnableClick.Subscribe(_ =>
            {
                ClosePanel();
            });
            btnCloseOverlay.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003u);
            });
        }

        private void ClosePanel()
        {
            // The object is deactivated only after the tween to 0 completes, so it stays active
            // while the tween runs.
            TweenA.Add(gameObject, 0.1f, 0).Then(() =>
            {
                this.gameObject.SetActive(false);
            });
        }

        public void OpenPanel()
        {
            // Activated first so the tween from 0 to 1 runs on an active object.
            this.gameObject.SetActive(true);

            TweenA.Add(gameObject, 0.1f, 1).From(0);
        }

        public void UpdateGuildPoint(uint value)
        {
            // "#,0" groups thousands and still prints zero, so 1234567 shows as "1,234,567" with
            // the culture's separator.
            txtGuildPoint.text = string.Format("{0:#,0}\r", value);
        }
    }
}
