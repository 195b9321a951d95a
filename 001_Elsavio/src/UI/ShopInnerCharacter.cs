/*
 * Drives a Spine character inside the shop through appear, talk, reaction and idle animations, and
 * reports talk, reaction, cancel and tap events to subscribers through UniRx subjects.
 * PlayAppearAnimation starts the sequence: it marks the appear phase, sets the appear animation
 * (after a short delay for two shop types) and tweens the object horizontally. When an animation
 * completes, the Complete handler moves from appear to talk or idle, and from any other non-idle
 * state back to a random looping idle. Cancel and tap only emit events and clear isIdle; they set
 * no animation themselves.
 */
using UnityEngine;
using UniRx;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// ショップ内キャラクター.
    /// </summary>
    public class ShopInnerCharacter : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// 通常.
        /// </summary>
        private const string ANIM_IDLE = "shop_idle";

        /// <summary>
        /// 登場.
        /// </summary>
        private const string ANIM_APPEAR = "shop_appear";

        /// <summary>
        /// ト―ク.
        /// </summary>
        private const string ANIM_TALK = "shop_talk";

        /// <summary>
        /// リアクション.
        /// </summary>
        private const string ANIM_REACTION = "shop_reaction";

        /// <summary>
        /// Inspectorに設定するキャラクター用(Spineを想定)
        /// </summary>
        [SerializeField]
        private SkeletonAnimation skeletonAnimation;

        /// <summary>
        /// 通常アニメーションの種類数.
        /// </summary>
        [SerializeField]
        private int idleAnimationNum = 0;

        /// <summary>
        /// 登場アニメーションの種類数.
        /// </summary>
        [SerializeField]
        private int appearAnimationNum = 0;

        /// <summary>
        /// お喋りアニメーションの種類数.
        /// </summary>
        /// <remarks>
        /// 末尾の数値とし、1からの配列になる.
        /// </remarks>
        [SerializeField]
        private int talkAnimationNum = 0;

        /// <summary>
        /// リアクションアニメーションの種類数.
        /// </summary>
        [SerializeField]
        private int reactionAnimationNum = 0;
        
        /// <summary>
        /// タップ回数.
        /// </summary>
        private int tapCount = 0;

        /// <summary>
        /// タップした時のアニメーションの種類数.
        /// </summary>
        [SerializeField]
        private int tapAnimationNum = 0;

        /// <summary>
        /// 通常アニメーション再生中.
        /// </summary>
        private bool isIdle = false;

        /// <summary>
        /// 登場アニメーション再生中.
        /// </summary>
        private bool isAppear = false;



        /// <summary>
        /// キャラクターのアニメーション.
        /// </summary>
        protected SkeletonAnimation skeletonAnim;

        /// <summary>
        /// クリック時.
        /// </summary>
        public Subject<int> OnPlayTalk = new Subject<int>();

        /// <summary>
        /// リアクション再生時のステートグラフ切り替え.
        /// </summary>
        public Subject<int> OnPlayReaction = new Subject<int>();

        /// <summary>
        /// リアクションキャンセル時のステートグラフ切り替え.
        /// </summary>
        public Subject<bool> OnPlayCancel = new Subject<bool>();

        /// <summary>
        ///タップ時のアニメーション再生.
        /// </summary>
        public Subject<int> OnPlayTap = new Subject<int>();

        /// <summary>
        /// Start.
        /// </summary>
        public virtual void Start()
        {
            // Gives subclasses the same Spine component through the protected field; Start is
            // virtual so a subclass can extend it.
            skeletonAnim = skeletonAnimation;
            skeletonAnimation.state.Complete += OnCompleteSpineAnim;
        }

        /// <summary>
        /// 終了時のコールバック.
        /// </summary>
        /// <param name="state">.</param>
        /// <param name="trackIndex">Track index.</param>
        /// <param name="loopCount">Loop count.</param>
        private void OnCompleteSpineAnim(Spine.AnimationState state, int trackIndex, int loopCount)
        {
            // The first completion after PlayAppearAnimation ends the appear phase; the flag is
            // cleared first so that later completions fall through to the idle branch.
            if(isAppear)
            {
                isAppear = false;

                // If no talk variations are configured, the character goes straight to idle after
                // appearing.
                if(talkAnimationNum > 0)
                {
                    PlayTalkAnimation();
                }
                else
                {
                    PlayIdleAnimation();
                }
            }
            else if(!isIdle)
            {
                // Spine raises Complete at the end of every loop of the looping idle, and isIdle
                // keeps those events from restarting it; only one-shots, or states that cleared
                // isIdle, lead here.
                PlayIdleAnimation();
            }
        }
        
        /// <summary>
        /// 通常アニメ再生.
        /// </summary>
        private void PlayIdleAnimation()
        {
            // The int upper bound is exclusive, so idleAnimationNum 2 gives shop_idle1 or
            // shop_idle2.
            int idleNum = UnityEngine.Random.Range(1, idleAnimationNum + 1);
            isIdle = true;
            skeletonAnimation.state.SetAnimation(0, ANIM_IDLE + idleNum, true);
        }

        /// <summary>
        /// 登場アニメ再生.
        /// </summary>
        /// <param name="type">Type.</param>
        public void PlayAppearAnimation(ShopController.ShopType type)
        {
            int appearNum = UnityEngine.Random.Range(1, appearAnimationNum + 1);
            // Tap counting restarts with each appearance, so OnPlayTap reports 1 for the first tap
            // after it.
            tapCount = 0;
            isAppear = true;
            isIdle = false;

            if (type == ShopController.ShopType.GoblinShop)
            {
                // GoblinShop waits 0.2 and GremlinShop 0.3 before the callback passed to Then sets
                // the appear animation; other shop types set it at once.
                TweenNull.Add(gameObject, 0.2f).Then(() =>{
                    skeletonAnimation.state.SetAnimation(0, ANIM_APPEAR + appearNum, false);
                });
            }
            else if (type == ShopController.ShopType.GremlinShop)
            {
                TweenNull.Add(gameObject, 0.3f).Then(() =>{
                    skeletonAnimation.state.SetAnimation(0, ANIM_APPEAR + appearNum, false);
                });
            }
            else
            {
                skeletonAnimation.state.SetAnimation(0, ANIM_APPEAR + appearNum, false);
            }

            // Runs for every shop type without waiting for the delay, tweening the object's x
            // toward -440 over 0.8 with a cubic ease in and out.
            TweenX.Add(gameObject, 0.8f, -440f).EaseInOutCubic();
        }
        
        /// <summary>
        /// 話しかけたときのアニメ再生.
        /// </summary>
        public void PlayTalkAnimation()
        {
            // talkNum runs from 1 to talkAnimationNum and is emitted after the animation is set,
            // so subscribers get the same number as the shop_talk name.
            int talkNum = UnityEngine.Random.Range(1, talkAnimationNum + 1);
            isIdle = false;
            skeletonAnimation.state.SetAnimation(0, ANIM_TALK + talkNum, false);
            OnPlayTalk.OnNext(talkNum);
        }

        /// <summary>
        /// 選択時のアニメ再生.
        /// </summary>
        public void PlayReactionAnimation()
        {
            // Same pattern as talk: reactionNum runs from 1 to reactionAnimationNum and is sent to
            // OnPlayReaction to match the shop_reaction name.
            int reactionNum = UnityEngine.Random.Range(1, reactionAnimationNum + 1);
            isIdle = false;
            skeletonAnimation.state.SetAnimation(0, ANIM_REACTION + reactionNum, false);
            OnPlayReaction.OnNext(reactionNum);
        }

        /// <summary>
        /// 決定・キャンセル時のアニメ再生.
        /// </summary>
        public void PlayCancelReaction()
        {
            // Sets no animation. With isIdle cleared, the next Complete on track 0, even the end
            // of an idle loop, switches to a new random idle; OnPlayCancel subscribers receive
            // true.
            isIdle = false;
            OnPlayCancel.OnNext(true);
        }


        /// <summary>
        /// タップ時のアニメ再生.
        /// </summary>
        /// <param name="ped">Ped.</param>
        public void OnPointerClick(PointerEventData ped)
        {
            //通常アニメーション中のみ.
            if(!isIdle)
            {
                return;
            }
                
            // Only one tap counts per idle period, and the count keeps growing across taps until
            // the next appearance; the animation is left to OnPlayTap subscribers.
            isIdle = false;
            tapCount++;
            OnPlayTap.OnNext(tapCount);
        }
    }
}
