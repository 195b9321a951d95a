/*
 * Fills one present-box row and forwards its receive button through the OnReceive subject, which
 * PresentBoxController subscribes to. The row sends no request itself.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// プレゼント箱の一行: 文言、中身 (先頭の一つ)、受け取り期限 (届いてから保管期間まで)、受け取りボタン。
    /// </summary>
    public class PresentBoxPiece : MonoBehaviour
    {
        [SerializeField] Text txtTitle;
        [SerializeField] Text txtLimit;
        [SerializeField] SellItem sellItem;
        [SerializeField] BtnCommon btnReceive;

        public Subject<bool> OnReceive = new Subject<bool>();

        public void SetPresentBox(Core.WebApi.Response.PresentBox.PresentBox presentBox)
        {
            // CreatedAt is added as seconds to Constant.UNIX_EPOCH, the keeping span is added, and
            // the sum is converted to local time. For example, CreatedAt 86400 with a 30-day span
            // gives UNIX_EPOCH plus 31 days.
            DateTime limit = Constant.UNIX_EPOCH.AddSeconds(presentBox.CreatedAt).Add(Core.Game.PresentBox.Constant.MAX_PRESENT_BOX_KEEPING_SPAN).ToLocalTime();
            txtTitle.text = GlobalContainer.LocalizationManager.GetText(presentBox.TextKey);
            // Year/month/day, with no zero padding on month or day.
            txtLimit.text = limit.Year + "/" + limit.Month + "/" + limit.Day;
            // Only the first possession object is displayed, so the array needs at least one
            // entry.
            sellItem.SetSellItem(presentBox.PossessionObjects[0]);
            btnReceive.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001005));
            btnReceive.OnEnableClick.Subscribe(_ => OnReceive.OnNext(true));
        }
    }
}
