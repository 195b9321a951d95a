/*
 * Medal shop clerk behaviour built on the talk, reaction and tap streams of ShopInnerCharacter.
 * Talk plays one voice after a short delay, and a reaction plays a random voice from six. A tap
 * chooses a band by tap count, then a random voice in that band and a matching "shop_tap"
 * animation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.Shop;
using UniRx;
using Uween;


namespace Elsavio.UI
{
    public class MedalShopInnerCharacter : ShopInnerCharacter
    {
        const string ANIM_TAP = "shop_tap";

        uint talkVoice = 3511102;

        uint[] reactionVoiceList = new uint[]
        {
            //ソウビ、ケンコウ、カウ、ウル、トリツケル、ハズス
            3511106,3511107,3511108,3511109,3511110,3511111
        };

        uint[] tapVoiceList1 = new uint[]
        {
            //クチ、クビ、アタマ、クツ
            3511104,3511105,3511203,3511204
        };

        uint[] tapVoiceList2 = new uint[]
        {
            //ミギメカタ、ヒダリメカタ、クビワ
            3511201,3511202,3511205
        };

        uint[] tapVoiceList3 = new uint[]
        {
            //カタヅハリ、コヤセメ
            3511206,3511208,
        };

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
        /// TweenNull serves only as a 0.1-second delay before the voice plays.
        /// </summary>
        void PlayTalkVoice(int actionIndex)
        {
            TweenNull.Add(gameObject, 0.1f).Then(() =>
                SoundController.Instance.PlayVoice(talkVoice));
        }

        /// <summary>
        /// actionIndex is ignored; Random.Range(0, 6) makes all six voices equally likely.
        /// </summary>
        void PlayReactionVoice(int actionIndex)
        {
            int animIndex = UnityEngine.Random.Range(0, reactionVoiceList.Length);
            SoundController.Instance.PlayVoice(reactionVoiceList[animIndex]);
        }

        /// <summary>
        /// The bands are tapCount 0 to 2, 3 to 5, and 6 or more.
        /// </summary>
        void PlayTapAnimation(int tapCount)
        {
            if (tapCount < 3)
            {
                int animIndex = UnityEngine.Random.Range(0, tapVoiceList1.Length);
                // Index 2 plays "shop_tap2"; indices 0, 1 and 3 play "shop_tap3".
                int animNum = animIndex == 2 ? 2 : 3;
                //タップで動作停止 アニメーションの再生が終わったら動く
                skeletonAnim.state.SetAnimation(0, ANIM_TAP + animNum, false);
                SoundController.Instance.PlayVoice(tapVoiceList1[animIndex]);
            }
            else if (tapCount < 6)
            {
                // Example: tapCount 4 with index 2, the last entry, plays "shop_tap3", while index
                // 0 or 1 plays "shop_tap1". The check uses Length - 1, so appending IDs changes
                // which entry gets shop_tap3.
                int animIndex = UnityEngine.Random.Range(0, tapVoiceList2.Length);
                //クビワの時は注意
                int animNum = animIndex >= (tapVoiceList2.Length - 1) ? 3 : 1;
                skeletonAnim.state.SetAnimation(0, ANIM_TAP + animNum, false);
                SoundController.Instance.PlayVoice(tapVoiceList2[animIndex]);
            }
            else
            {
                // Two voices share one animation: any tapCount of 6 or more plays "shop_tap1".
                int animIndex = UnityEngine.Random.Range(0, tapVoiceList3.Length);
                skeletonAnim.state.SetAnimation(0, ANIM_TAP + 1, false);
                SoundController.Instance.PlayVoice(tapVoiceList3[animIndex]);
            }
        }
    }
}
