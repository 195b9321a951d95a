/*
 * Moves the supplied banner images under the wrapper, skipping nulls. When a close time is given,
 * it shows the last minute the banner is open, followed by the localized suffix. With no close
 * time, that text is hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 入口のバナー: 届いた絵を並べ (届かなかった絵は null で来る)、期限 (Unix 秒) があれば「yyyy/MM/dd HH:mm まで」を出す。期限がなければ隠す。
    /// </summary>
    public class GachaBannerUnit : MonoBehaviour
    {
        [SerializeField] private Transform bannerWrapper;
        [SerializeField] private GameObject closedAtWrapper;
        [SerializeField] private Text txtClosedAt;

        public void SetBanner(Image[] imgList, uint? closedAt)
        {
            foreach (var image in imgList)
            {
                if (image != null)
                {
                    // Passing false keeps the image's local layout instead of its world position.
                    image.transform.SetParent(bannerWrapper, false);
                }
            }
            closedAtWrapper.SetActive(closedAt != null);
            if (closedAt != null)
            {
                // 終わる瞬間ではなく、引ける最後の分を出す (00:00 に閉じるなら前日の 23:59)。
                DateTime last = Constant.UNIX_EPOCH.AddSeconds(closedAt.Value - 1).ToLocalTime();
                txtClosedAt.text = last.ToString("yyyy/MM/dd HH:mm") + GlobalContainer.LocalizationManager.GetText("UI.Suffix.Until");
            }
        }
    }
}
