/*
 * Drives the goblin shop clerk's voices and tap animation by subscribing to the talk, reaction and
 * tap streams of ShopInnerCharacter after base.Start has run. Each handler plays one fixed voice
 * ID and ignores the index it receives.
 */
using System;
using Elsavio.Core.WebApi.Response.Shop;
using UnityEngine;
using UniRx;

namespace Elsavio.UI
{
    public class GoblinShopInnerCharacter : ShopInnerCharacter
    {
        const string ANIM_TAP = "shop_tap";
        uint talkVoice = 3512101;
        uint reactionVoice = 3512105;
        uint tapVoice = 3512102;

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

        void PlayTalkVoice(int actionIndex)
        {
            SoundController.Instance.PlayVoice(talkVoice);
        }

        void PlayReactionVoice(int actionIndex)
        {
            SoundController.Instance.PlayVoice(reactionVoice);
        }

        /// <summary>
        /// tapCount is not used and animNum stays 1, so every tap plays "shop_tap1" once without
        /// looping, with the tap voice starting at the same moment.
        /// </summary>
        void PlayTapAnimation(int tapCount)
        {
            int animNum = 1;
            skeletonAnim.state.SetAnimation(0, ANIM_TAP + animNum, false);
            SoundController.Instance.PlayVoice(tapVoice);
        }
    }
}
