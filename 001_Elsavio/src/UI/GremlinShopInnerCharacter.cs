/*
 * Gremlin version of the shop clerk: it subscribes to the same three ShopInnerCharacter streams
 * and answers each with one fixed voice, ignoring the index passed in.
 */
using System;
using Elsavio.Core.WebApi.Response.Shop;
using UnityEngine;
using UniRx;
using Uween;

namespace Elsavio.UI
{
    public class GremlinShopInnerCharacter : ShopInnerCharacter
    {
        const string ANIM_TAP = "shop_tap";
        uint talkVoice = 3513102;
        uint reactionVoice = 3513105;
        uint tapVoice = 3513202;

        public override void Start()
        {
            base.Start();
            OnPlayTalk.Subscribe(n =>
            {
                PlayTalkVoice(n);
            });
            OnPlayReaction.Subscribe(n =>
            {
                PlayReactionVoice(n);
            });
            OnPlayTap.Subscribe(tapCount =>
            {
                PlayTapAnimation(tapCount);
            });
        }

        /// <summary>
        /// TweenNull acts as a 0.4-second timer on this GameObject, so the talk voice plays after a
        /// delay instead of at once.
        /// </summary>
        void PlayTalkVoice(int actionIndex)
        {
            TweenNull.Add(gameObject, 0.4f).Then(() =>
                SoundController.Instance.PlayVoice(talkVoice));
        }

        void PlayReactionVoice(int actionIndex)
        {
            SoundController.Instance.PlayVoice(reactionVoice);
        }

        /// <summary>
        /// Starts "shop_tap1" immediately and plays the tap voice 0.3 seconds later; tapCount
        /// changes neither choice.
        /// </summary>
        void PlayTapAnimation(int tapCount)
        {
            //タップで動作停止 アニメーションの再生が終わったら動く
            int animNum = 1;
            skeletonAnim.state.SetAnimation(0, ANIM_TAP + animNum, false);
            TweenNull.Add(gameObject, 0.3f).Then(() =>
                SoundController.Instance.PlayVoice(tapVoice));
        }
    }
}
