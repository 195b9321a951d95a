/*
 * Drives a Spine character for the lucky box. An appear animation plays once, then the talk
 * animation with its voice line, then idle loops. A tap while idle plays a random tap animation
 * with its paired voice, and idle resumes when it ends.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Elsavio.UI
{
	public class LuckyBoxCharacter : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField] SkeletonAnimation skeletonAnimation;

		private const string ANIM_IDLE = "idle1";
		private const string ANIM_TALK = "talk1";
		private const string ANIM_REACTION = "reaction1";

		private bool isIdle = false;
		private bool isAppear = false;
		private string[] appearAnimList = new string[] { "appear1", "appear2", "appear3" };
		private string[] tapAnimList = new string[] { "tap1", "tap2", "tap3", "tap4" };
		private uint talkVoice = 3515101;
		private uint[] tapVoiceList = new uint[] { 3515203, 3515205, 3515204, 3515107 };

		private void Start()
		{
			skeletonAnimation.state.Complete += OnCompleteSpineAnim;
		}

		/// <summary>
		/// Complete also fires at each pass of the looping idle. The isIdle guard stops idle from
		/// being set again each time.
		/// </summary>
		private void OnCompleteSpineAnim(Spine.AnimationState state, int trackIndex, int loopCount)
		{
			if (isAppear) {
				isAppear = false;
				PlayTalkAnimation();
			} else if(!isIdle) {
				PlayIdleAnimation();
			}
		}

		private void PlayIdleAnimation()
		{
			isIdle = true;
			skeletonAnimation.state.SetAnimation(0, ANIM_IDLE, true);
		}

		public void PlayAppearAnimation()
		{
			// Integer Random.Range excludes its maximum, so this picks index 1 or 2.
			int rIdx = UnityEngine.Random.Range(1, appearAnimList.Length);
			isAppear = true;
			isIdle = false;
			skeletonAnimation.state.SetAnimation(0, appearAnimList[rIdx], false);
		}
		
		public void PlayTalkAnimation()
		{
			isIdle = false;
			skeletonAnimation.state.SetAnimation(0, ANIM_TALK, false);
			SoundController.Instance.PlayVoice(talkVoice);
		}

		public void OnPointerClick(PointerEventData ped)
		{
			if (!isIdle) {
				return;
			}

			// The same index picks the animation and the voice, so tapAnimList and tapVoiceList
			// pair by position.
			int rIdx = UnityEngine.Random.Range(0, tapAnimList.Length);
			isIdle = false;
			skeletonAnimation.state.SetAnimation(0, tapAnimList[rIdx], false);
			SoundController.Instance.PlayVoice(tapVoiceList[rIdx]);
		}
	}
}
