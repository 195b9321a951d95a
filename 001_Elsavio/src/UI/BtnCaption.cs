/*
 * Sends its own id on press and on release, so one listener can show and then hide the caption
 * that belongs to whichever button is held.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Elsavio.UI
{
    /// <summary>
    /// 押している間だけ説明 (キャプション) を出すためのボタン。押すと OnTouchBtn、離すと OnReleaseBtn に id を流す。
    /// </summary>
    public class BtnCaption : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Set per instance so listeners can tell the buttons apart.
        /// </summary>
        public int id;
        public Subject<int> OnTouchBtn = new Subject<int>();
        public Subject<int> OnReleaseBtn = new Subject<int>();

        public void OnPointerDown(PointerEventData eventData)
        {
            OnTouchBtn.OnNext(id);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            OnReleaseBtn.OnNext(id);
        }
    }
}
