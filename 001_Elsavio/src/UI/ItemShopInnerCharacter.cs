/*
 * Picks voices and Spine tap animations for the item shop clerk from fixed ID tables, driven by
 * the talk, reaction, cancel and tap streams of ShopInnerCharacter. The integer each stream
 * delivers selects a band, and a random index within that band picks the voice. For taps, that
 * index also decides which "shop_tap" animation plays. SetIsBought sets a flag that changes only
 * the talk greeting.
 */
using System;
using Elsavio.Core.WebApi.Response.Shop;
using UnityEngine;
using UniRx;
using Uween;

namespace Elsavio.UI
{
    public class ItemShopInnerCharacter : ShopInnerCharacter
    {
        const string ANIM_TAP = "shop_tap";
        private bool isBoughtItem = false;
        /// <summary>
        /// Positions matter here: PlayTalkVoice reads Length - 2 for the after-purchase greeting
        /// and Length - 1 for the idle line, so adding IDs at the end shifts both.
        /// </summary>
        uint[] talkVoiceList = new uint[]
        {
            //一言目
            3510102,3510106,3510119,3510105,
            //待機
            3510202
        };
        /// <summary>
        /// Read by fixed index in PlayReactionVoice: 0 for selling, 2 to 4 at random for other
        /// choices, and the last entry when shopping ends.
        /// </summary>
        uint[] reactionVoiceList = new uint[]
        {
            //売る
            3510117,3510118,
            //状態異常
            3510113,3510114,3510115
        };

        uint[] cancelVoiceList = new uint[]
        {
            //いいえ
            3510112,3510121
        };

        /// <summary>
        /// Each position is paired with an animation number in PlayTapAnimation, so reordering
        /// these six IDs breaks the match between voice and animation.
        /// </summary>
        uint[] tapVoiceList1 = new uint[]
        {
            //クチを隠す、アタマ中心、クビ中心
            3510104,3510111,3510120,
            //カバン、ベルト、ホルダー
            3510208,3510209,3510210
        };

        uint[] tapVoiceList2 = new uint[]
        {
            //ナナメ
            3510203,3510204
        };

        uint[] tapVoiceList3 = new uint[]
        {
            //タテ
            3510205,3510206,3510207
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
            OnPlayCancel.Subscribe(_ =>
            {
                PlayCancelAnimation();
            });
            OnPlayTap.Subscribe(tapCount =>
            {
                PlayTapAnimation(tapCount);
            });
        }

        /// <summary>
        /// Example: actionIndex 2 with no purchase gives Random.Range(0, 3), an index from 0 to 2,
        /// because the int overload excludes the upper bound; with isBoughtItem set it is index 3.
        /// Any actionIndex of 6 or more plays index 4 after 0.3 seconds instead of 0.9.
        /// </summary>
        void PlayTalkVoice(int actionIndex)
        {
            int voiceIndex = 0;
            if (actionIndex < 6)
            {
                if (isBoughtItem)
                {
                    voiceIndex = talkVoiceList.Length - 2;
                }
                else
                {
                    voiceIndex = UnityEngine.Random.Range(0, talkVoiceList.Length - 2);
                }

                TweenNull.Add(gameObject, 0.9f).Then(() =>
                    SoundController.Instance.PlayVoice(talkVoiceList[voiceIndex]));
            }
            else
            {
                voiceIndex = talkVoiceList.Length - 1;

                TweenNull.Add(gameObject, 0.3f).Then(() =>
                    SoundController.Instance.PlayVoice(talkVoiceList[voiceIndex]));
            }
        }

        /// <summary>
        /// Example: actionIndex 5 falls in the band from 4 to 6, and Random.Range(2, 5) picks index
        /// 2, 3 or 4.
        /// </summary>
        void PlayReactionVoice(int actionIndex)
        {
            int voiceIndex = 0;
            if (actionIndex < 4)
            {
                //商品を売る
                voiceIndex = 0;
            }
            else if (actionIndex < 7)
            {
                //その他選択
                voiceIndex = UnityEngine.Random.Range(2, 5);
            }
            else
            {
                //買い物を終える
                voiceIndex = reactionVoiceList.Length - 1;
            }
            SoundController.Instance.PlayVoice(reactionVoiceList[voiceIndex]);
        }

        void PlayCancelAnimation()
        {
            // The random index chooses only the voice; the animation is always "shop_tap4".
            int animIndex = UnityEngine.Random.Range(0, cancelVoiceList.Length);
            skeletonAnim.state.SetAnimation(0, ANIM_TAP + 4, false);
            SoundController.Instance.PlayVoice(cancelVoiceList[animIndex]);
        }

        /// <summary>
        /// Taps fall into three bands by count: below 4, from 4 to 15, and 16 or more.
        /// </summary>
        void PlayTapAnimation(int tapCount)
        {
            int animIndex = 0;
            int animNum = 0;
            // All six indices of the first list are mapped, so animNum never stays 0. For example,
            // index 2 plays "shop_tap5" with the third voice, and index 5 plays "shop_tap4" with
            // the sixth.
            if (tapCount < 4)
            {
                animIndex = UnityEngine.Random.Range(0, tapVoiceList1.Length);
                animNum = 0;
                //クチを隠す、アタマ中心、ベルト
                if (animIndex == 0 || animIndex == 1 || animIndex == 4)
                {
                    animNum = 1;
                }
                //クビ中心
                else if (animIndex == 2)
                {
                    animNum = 5;
                }
                //かばん、ホルダー
                else if (animIndex == 3 || animIndex == 5)
                {
                    animNum = 4;
                }
                //タップで動作停止 アニメーションの再生が終わったら動く
                skeletonAnim.state.SetAnimation(0, ANIM_TAP + animNum, false);
                SoundController.Instance.PlayVoice(tapVoiceList1[animIndex]);
            }
            else if (tapCount < 16)
            {
                animIndex = UnityEngine.Random.Range(0, tapVoiceList2.Length);
                animNum = 2;
                skeletonAnim.state.SetAnimation(0, ANIM_TAP + animNum, false);
                SoundController.Instance.PlayVoice(tapVoiceList2[animIndex]);
            }
            else
            {
                animIndex = UnityEngine.Random.Range(0, tapVoiceList3.Length);
                // Example: tapCount 20 with index 0 plays "shop_tap7", and index 1 or 2 plays
                // "shop_tap3", each with the voice at that index.
                animNum = animIndex == 0 ? 7 : 3;
                skeletonAnim.state.SetAnimation(0, ANIM_TAP + animNum, false);
                SoundController.Instance.PlayVoice(tapVoiceList3[animIndex]);
            }
        }

        /// <summary>
        /// Stays set until it is changed again; it is read only when a talk event with actionIndex
        /// below 6 arrives.
        /// </summary>
        public void SetIsBought(bool isBought)
        {
            isBoughtItem = isBought;
        }
    }
}
