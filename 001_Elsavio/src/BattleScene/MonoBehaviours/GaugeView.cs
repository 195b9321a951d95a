/*
 * Drives a UI slider whose value lives in _value; SetValue alone updates the field, the slider and
 * the change stream, and the animation coroutine calls it each frame until the remaining distance
 * is used up.
 */
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.BattleScene.MonoBehaviours
{
    /// <summary>
    /// 0 から 1 のゲージ。SetAnimationValue は毎フレーム speed (1 秒あたり) で目標へ進め、isLoop なら 1 を越えるたびに
    /// 0 へ戻して true を、目標に着いたら false を流して終わる。途中の値は GetOnValueChangeObservalbe が流す。
    /// </summary>
    public class GaugeView : UIView
    {
        [SerializeField] private Slider _slider;

        private readonly Subject<float> _onValueChange = new Subject<float>();
        private float _value;

        public void SetValue(float value)
        {
            _value = value;
            _slider.value = value;
            _onValueChange.OnNext(value);
        }

        public IObservable<float> GetOnValueChangeObservalbe()
        {
            return _onValueChange;
        }

        public IObservable<bool> SetAnimationValue(float value, float speed, bool isLoop)
        {
            return Observable.FromMicroCoroutine<bool>((observer, cancel) => _animate(observer, value, speed, isLoop));
        }

        private IEnumerator _animate(IObserver<bool> observer, float target, float speed, bool isLoop)
        {
            // 1 を越えるたびに一周とし、それより先の分を残りとして持つ
            var remaining = target - _value;
            // A target at or below the current value skips the loop, so false is emitted at once
            // without waiting a frame and the value stays as it was.
            while (remaining > 0f)
            {
                yield return null;
                var step = Mathf.Min(remaining, speed * Time.deltaTime);
                remaining -= step;
                var next = _value + step;
                // Trace from 0.8 toward 1.5 in steps of 0.3 with isLoop: 1.1 wraps to 0.1 and
                // emits true, then 0.4, then a last step of 0.1 ends at 0.5.
                if (isLoop && next >= 1f && remaining > 0f)
                {
                    SetValue(next - 1f);
                    observer.OnNext(true);
                }
                else
                {
                    // Without isLoop, or when a wrap would fall on the final step, the value is
                    // held at 1.
                    SetValue(Mathf.Min(next, 1f));
                }
            }
            observer.OnNext(false);
            observer.OnCompleted();
        }
    }
}
