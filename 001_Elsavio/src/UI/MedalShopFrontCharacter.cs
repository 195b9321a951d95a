/*
 * Moves the medal shop's front character back and forth across the screen, and lets a tap or a
 * talk call interrupt it. Start begins the patrol and hooks the Spine Complete event. Each
 * finished tween reverses direction and starts the next leg, so the loop never ends on its own.
 * The isTap flag links the parts: a tap or talk sets it, further taps are ignored while it is set,
 * and the next completed Spine animation clears it, restarts movement and switches to the looping
 * idle animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Spine;
using Uween;

namespace Elsavio.UI
{
    public class MedalShopFrontCharacter : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private SkeletonAnimation skeletonAnimation;
        const string ANIM_TALK = "top_talk0";
        const string ANIM_IDLE = "top_idle0";
        string[] tapAnimList = new string[] {
            "top_tap1","top_tap2","top_tap3"
        };
        private float duration = 0;
        private bool isTap = false;
        private uint talkVoice = 3511101;
        private uint tapVoice = 3511103;
        /// <summary>
        /// Starts at 1, so the first leg heads for x = 800; each completed leg multiplies it by -1.
        /// </summary>
        private int direction = 1;

        void Start()
        {
            SetTargetPosition();
            skeletonAnimation.state.Complete += OnCompleteSpineAnim;
        }

        void SetTargetPosition()
        {
            int posX = direction <= 0 ? -800 : 800;
            MoveCharacter(posX);
        }
        
        /// <summary>
        /// Turns the character to face its travel direction by mirroring localScale.x when moving
        /// right, and randomises the speed. For example, from x = 0 to 800, 800 / 40 = 20, and
        /// scaling by 0.8 to 1.2 gives a duration of 16 to 24 seconds.
        /// </summary>
        private void MoveCharacter(int targetX)
        {
            float deltaPos = (targetX - transform.localPosition.x);
            if (deltaPos > 0) {
                transform.localScale = new Vector3(-1, 1, 1);
            } else {
                transform.localScale = Vector3.one;
                deltaPos = -deltaPos;
            }
            duration = deltaPos / 40 * UnityEngine.Random.Range(0.8f, 1.2f);

            TweenX.Add(gameObject, duration, targetX)
                .Then(() =>
                {
                    direction *= -1;
                    SetTargetPosition();
                }
                );
        }

        /// <summary>
        /// Complete fires for every animation on this state, including each loop of the idle
        /// animation; the isTap check makes sure only the end of a tap or talk animation resumes
        /// movement.
        /// </summary>
        void OnCompleteSpineAnim(Spine.AnimationState state,int trackIndex,int loopCount)
        {
            if (isTap)
            {
                isTap = false;
                SetTargetPosition();
                skeletonAnimation.state.SetAnimation(0, ANIM_IDLE, true);
            }
        }

        /// <summary>
        /// Unlike a tap, this does not pause the tweens, so the character keeps moving during the
        /// talk animation; when that animation completes, SetTargetPosition starts a new leg.
        /// </summary>
        public void PlayTalkAnimation()
        {
            isTap = true;
            //話しかける
            SoundController.Instance.PlayVoice(talkVoice);
            skeletonAnimation.state.SetAnimation(0, ANIM_TALK, false);
        }

        public void OnPointerClick(PointerEventData ped)
        {
            //タップしたら見るだけ 繰り返さない
            if (isTap)
            {
                return;
            }
            isTap = true;
            //タップで動作停止 アニメーションの再生が終わったら動く
            int tapAnimIndex = UnityEngine.Random.Range(0, tapAnimList.Length);
            // Movement stops here and resumes in OnCompleteSpineAnim through a new TweenX measured
            // from the current position.
            FluentSyntax.PauseTweens(gameObject);
            SoundController.Instance.PlayVoice(tapVoice);
            skeletonAnimation.state.SetAnimation(0, tapAnimList[tapAnimIndex], false);
        }
    }
}
