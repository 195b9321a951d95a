/*
 * Controls a Spine character whose animations play on track 0; after a non-idle animation
 * completes, the character returns to its looping idle. Appear, get and tap actions are also
 * published as events carrying an index or the tap count for other code to react to.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using Uween;
using Spine;
using Spine.Unity;

namespace Elsavio.UI {
	public class LoginBonusCharacter : MonoBehaviour, IPointerClickHandler {

        [SerializeField] private SkeletonAnimation skeletonAnimation;
        [SerializeField] private string idleAnimationName;
        [SerializeField] private string appearAnimationName;
        [SerializeField] private string tabSelectAnimation;

        public Subject<int> OnPlayAppear = new Subject<int>();
        public Subject<int> OnPlayGet = new Subject<int>();
        public Subject<int> OnPlayTap = new Subject<int>();

        protected SkeletonAnimation skeletonAnim;
        private int tapCount;

        #region MonoBehaviour methods

        public virtual void Start()
        {
            // Keeps a protected reference for subclasses; Start is virtual, so an override must
            // call it to hook the completion handler.
            skeletonAnim = skeletonAnimation;

            skeletonAnimation.state.Complete += OnCompleteSpineAnim;
        }
        #endregion

        #region Public methods

		/// <summary>
        /// 待機アニメーション
        /// </summary>
        private void OnCompleteSpineAnim(Spine.AnimationState state, int trackIndex, int loopCount)
        {
            if (state.ToString() == idleAnimationName) return;
            PlayIdleAnimation();
        }

        public void PlayIdleAnimation() 
        {
            skeletonAnimation.state.SetAnimation(0, idleAnimationName, true);
        }

        public void PlayAppearAnimation(int index = 0)
        {   
            skeletonAnimation.state.SetAnimation(0, appearAnimationName, false);
            OnPlayAppear.OnNext(index);
        }

        public void PlayGetAnimation(int index = 0)
        {   
            // Plays no animation itself; only notifies subscribers.
            OnPlayGet.OnNext(index);
        }

        public void PlayTabSelectAnimation() 
        {
            skeletonAnimation.state.SetAnimation(0, tabSelectAnimation, false);
        }

        /// <summary>
        /// タップしたときの動き
        /// </summary>
        public void OnPointerClick(PointerEventData ped) 
        {
            // The count only grows, so the first tap emits 1, the second 2, and so on.
            tapCount++;
            OnPlayTap.OnNext(tapCount);
        }

        #endregion
	}
}
