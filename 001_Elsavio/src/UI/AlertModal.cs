/*
 * Shows a short notice. It fades in over 0.2 s, stays for 1.5 s, then fades out over 0.2 s and
 * hides itself, about 1.9 s in all.
 */
using UnityEngine;

namespace Elsavio.UI
{
    /// <summary>
    /// 一言の通知。OnOpen でフェードインし、しばらく見せてから自分でフェードアウトして閉じる。
    /// ResetTween は表示途中でも止めてすぐ閉じる (親の画面を閉じるとき)。
    /// </summary>
    public class AlertModal : MonoBehaviour
    {
        private const float FADE_TIME = 0.2f;
        private const float SHOW_TIME = 1.5f;

        public void OnOpen()
        {
            // Pausing this object's tweens first means a repeat call restarts the sequence instead
            // of stacking a second fade.
            gameObject.PauseTweens();
            gameObject.SetActive(true);
            TweenA.Add(gameObject, FADE_TIME, 1f).From(0f).Then(() =>
            {
                // The fade-out waits SHOW_TIME before starting, and the object is deactivated once
                // it ends.
                TweenA.Add(gameObject, FADE_TIME, 0f).Delay(SHOW_TIME).Then(() => gameObject.SetActive(false));
            });
        }

        public void ResetTween()
        {
            // Pauses any running fade so a pending callback cannot show or hide the notice
            // afterwards.
            gameObject.PauseTweens();
            gameObject.SetActive(false);
        }
    }
}
