/*
 * Fills an event tab with its closing time and fever icon, and attaches the event banner the first
 * time the banner factory delivers one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.WebApi.Response.Event;

namespace Elsavio.UI
{
    public class HanbokoTopTab : MonoBehaviour
    {
        [SerializeField]
        private GameObject iconFever;

        [SerializeField]
        private Text txtClosedDate;

        [SerializeField]
        private GameObject tabImageWrapper;

        private bool isSetTabImage;

        public void SetTab(EventNotice eventNotice, bool isFever)
        {
            // One second is taken off ClosedAt before converting to local time, so a close exactly
            // on the hour reads as the minute before, e.g. 12:00 shows as 11:59.
            var endTime = (Constant.UNIX_EPOCH.AddSeconds((double)(eventNotice.ClosedAt - 1))).ToLocalTime();
            // Each part is zero padded by hand, e.g. month 3 becomes 03, giving MM/dd HH:mm.
            var month = endTime.Month >= 10 ? endTime.Month.ToString() : "0" + endTime.Month;
            var day = endTime.Day >= 10 ? endTime.Day.ToString() : "0" + endTime.Day;
            var hour = endTime.Hour >= 10 ? endTime.Hour.ToString() : "0" + endTime.Hour;
            var minute = endTime.Minute >= 10 ? endTime.Minute.ToString() : "0" + endTime.Minute;
            var until = GlobalContainer.LocalizationManager.GetText("UI.Suffix.Until");

            // The suffix sits in a rich text size tag so that it renders at size 16.
            txtClosedDate.text = month + "/" + day + " " + hour + ":" + minute + "<size=16>" + until + "</size>";
            iconFever.SetActive(isFever);

            if (isSetTabImage) return;

            GlobalContainer.BannerFactory.BuildEventUIImage(eventNotice.EventID)
                .Subscribe(banner =>
                {
                    isSetTabImage = true;

                    banner.transform.SetParent(tabImageWrapper.transform);
                    banner.transform.localScale = new Vector3(1, 1, 1);
                    banner.transform.localPosition = new Vector3(0, 0, 0);
                });
        }
    }
}
