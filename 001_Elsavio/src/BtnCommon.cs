/*
 * Turns Unity pointer events into per-button Rx streams tagged with id; isEnable gates clicks and
 * presses, while isTouching remembers a press that began enabled so the matching release is still
 * reported.
 */
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Elsavio
{
    /// <summary>
    /// 共通ボタン。有効なボタンのタップは OnEnableClickMoment、OnPlaySE、OnEnableClick (id 付き) の順に、
    /// 無効なボタンのタップは OnDisableClick だけを流す。押下中 (有効時) は OnEnableTouch / OnEnableRelease。
    /// 派生クラスが自分の Start を持つので、Start には頼らない。
    /// </summary>
    public class BtnCommon : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Sent as the payload of every stream except OnPlaySE, so one handler can serve several
        /// buttons.
        /// </summary>
        public int id;

        [SerializeField] Sprite spriteNormal;
        [SerializeField] Sprite spriteSelect;

        /// <summary>
        /// Public subjects: subscribers listen here, and any code holding the button can also push
        /// into them.
        /// </summary>
        public Subject<int> OnEnableClickMoment = new Subject<int>();
        public Subject<bool> OnPlaySE = new Subject<bool>();
        public Subject<int> OnEnableClick = new Subject<int>();
        public Subject<int> OnDisableClick = new Subject<int>();
        public Subject<int> OnEnableTouch = new Subject<int>();
        public Subject<int> OnEnableRelease = new Subject<int>();

        bool isEnable = true;
        bool isTouching;

        public void SetEnable(bool enable)
        {
            isEnable = enable;
        }

        /// <summary>
        /// 選択中の見た目 (タブなど)。タップの可否は変えない。
        /// </summary>
        public void SetSelect(bool select)
        {
            var image = GetComponent<Image>();
            // Without an Image component the call does nothing.
            if (image != null)
            {
                image.sprite = select ? spriteSelect : spriteNormal;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!isEnable)
            {
                // A disabled tap emits only this stream, with no sound request and no click.
                OnDisableClick.OnNext(id);
                return;
            }
            OnEnableClickMoment.OnNext(id);
            // OnPlaySE always receives true here.
            OnPlaySE.OnNext(true);
            OnEnableClick.OnNext(id);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // A press while disabled leaves isTouching false, so its release is not reported
            // either.
            if (!isEnable) return;
            isTouching = true;
            OnEnableTouch.OnNext(id);
        }

        /// <summary>
        /// 押したときに有効だったなら、その後無効になっても離したことは伝える (キャプションを閉じるため)。
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            if (!isTouching) return;
            isTouching = false;
            OnEnableRelease.OnNext(id);
        }
    }
}
