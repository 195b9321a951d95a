/*
 * Drives a Spine character outside the shop: a random looping idle, a one-shot talk with a voice,
 * and a one-shot tap reaction with a voice. Talk and tap clear isIdle and set a non-looping
 * animation on track 0. When that animation completes, the Complete handler registered in Start
 * sees isIdle is false and returns to a random looping idle. Taps are ignored unless the idle is
 * playing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// ショップ前キャラクター.
    /// </summary>
    public class ShopFrontCharacter : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// 通常アニメーション.
        /// </summary>
        private const string ANIM_IDLE = "top_idle";

        /// <summary>
        /// お喋りアニメーション.
        /// </summary>
        private const string ANIM_TALK = "top_talk";

        /// <summary>
        /// クリック時にアニメーション再生.
        /// </summary>
        private readonly string[] tapAnimList = { "top_talk5", "shop_tap6", "shop_tap8" };

        /// <summary>
        /// 話しボイス.
        /// </summary>
        private readonly uint[] talkVoiceList = { 3510101, 3510103, 3510107, 3510107 };

        /// <summary>
        /// クリック時に再生. 
        /// </summary>
        private readonly uint[] tapVoiceList = { 3510108, 3510109, 3510110 };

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
        /// お喋りアニメーションの種類数.
        /// </summary>
        /// <remarks>
        /// 末尾の数値とし、数値を利用する時は0からの配列になる.
        /// </remarks>
        [SerializeField]
        private int talkAnimationNum = 0;

        /// <summary>
        /// 通常アニメーション再生中.
        /// </summary>
        private bool isIdle = false;

        /// <summary>
        /// Start.
        /// </summary>
        private void Start()
        {
            // Every animation end on this Spine state goes through OnCompleteSpineAnim, which is
            // what brings the character back to idle after a one-shot.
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
            // Spine raises Complete at the end of each loop of the looping idle too; this flag
            // keeps those events from restarting the idle with a new random pick.
            if (!isIdle)
            {
                PlayIdleAnimation();
            }
        }

        /// <summary>
        /// 通常アニメ再生.
        /// </summary>
        private void PlayIdleAnimation()
        {
            // The int upper bound is exclusive, so idleAnimationNum 3 gives 1 to 3 and a name such
            // as top_idle2.
            int idleNum = UnityEngine.Random.Range(1, idleAnimationNum + 1);
            isIdle = true;
            skeletonAnimation.state.SetAnimation(0, ANIM_IDLE + idleNum, true);
        }

        /// <summary>
        /// お喋りアニメ再生.
        /// </summary>
        public void PlayTalkAnimation()
        {
            // The upper bound is exclusive, so talkAnimationNum 4 gives talkNum 1 to 3, and id
            // shifts that to 0 to 2 for talkVoiceList; the animation keeps the 1-based number,
            // e.g. top_talk3 with talkVoiceList[2].
            int talkNum = UnityEngine.Random.Range(1, talkAnimationNum);
            int id = talkNum -1;

            // Cleared before the one-shot starts so that its Complete event restores the idle.
            isIdle = false;
            SoundController.Instance.PlayVoice(talkVoiceList[id]);
            skeletonAnimation.state.SetAnimation(0, ANIM_TALK + talkNum, false);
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

            // One index from 0 to tapAnimList.Length - 1 picks both the animation and the voice at
            // the same position, so each tap animation stays paired with its voice.
            int tapNum = UnityEngine.Random.Range(0, tapAnimList.Length);
            isIdle = false;
            SoundController.Instance.PlayVoice(tapVoiceList[tapNum]);
            skeletonAnimation.state.SetAnimation(0, tapAnimList[tapNum], false);
        }
    }
}
