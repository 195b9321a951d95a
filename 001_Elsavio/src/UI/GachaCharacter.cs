/*
 * Drives a Spine character on the gacha screen by choosing animations and voice lines for screen
 * events and taps. The Complete handler registered in Start sends each finished one-shot animation
 * back to idle, except the confirm animation, which moves on to its looping variant. Because of
 * this, callers only start the one-shot animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Elsavio.UI
{
	public class GachaCharacter : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField] SkeletonAnimation skeletonAnimation;

		const string ANIM_TOP = "top_talk1";
		const string ANIM_TAP = "top_tap1";
		const string ANIM_IDLE = "top_idle1";
		const string ANIM_SELECT = "top_select1";
		const string ANIM_CONFIRM = "top_execute1";
		const string ANIM_CONFIRM_LOOP = "top_execute_idle1";
		const string ANIM_CANCEL = "top_execute_end1";

		// ドロー時のセリフ
		uint[] drawVoiceList = new uint [] {
			3120103,
			3120104
		};
		// タップ時のセリフ
		uint[] tapVoiceList = new uint [] {
			3120064,
			3120065,
			3120066
		};

		/// <summary>
		/// This count only grows. After the second tap, every later tap takes the random-voice
		/// branch.
		/// </summary>
		int tapCount;

		void Start()
		{
			skeletonAnimation.state.Complete += OnCompleteSpineAnim;
		}

		void OnCompleteSpineAnim(Spine.AnimationState state, int trackIndex, int loopCount)
		{
			// The looping idle and confirm-loop animations fire Complete on every cycle, so they
			// are left running rather than being restarted.
			var strState = state.ToString();
			if(strState == ANIM_IDLE || strState == ANIM_CONFIRM_LOOP) {
				return;
			}

			if(strState == ANIM_CONFIRM) {
				skeletonAnimation.state.SetAnimation(0, ANIM_CONFIRM_LOOP, true);
			} else {
				// Covers top, tap, select and cancel: each of them returns to idle once it
				// finishes.
				PlayIdleAnimation();
			}
		}

		/// <summary>
		/// タブをタッチした時の再生
		/// </summary>
		public void PlayTopAnimation()
		{
			// Uses the same select animation as PlaySelectAnimation, with an added voice line.
			SoundController.Instance.PlayVoice(3120102);

			skeletonAnimation.state.SetAnimation(0, ANIM_SELECT, false);
		}

		/// <summary>
		/// Idle再生
		/// </summary>
		public void PlayIdleAnimation()
		{
			skeletonAnimation.state.SetAnimation(0, ANIM_IDLE, true);
		}

		/// <summary>
		/// ガチャを引くとき
		/// </summary>
		public void PlaySelectAnimation()
		{
			skeletonAnimation.state.SetAnimation(0, ANIM_SELECT, false);
		}

		/// <summary>
		/// 確認画面を開いた時
		/// </summary>
		public void PlayConfirmAnimation()
		{
			skeletonAnimation.state.SetAnimation(0, ANIM_CONFIRM, false);
		}

		/// <summary>
		/// ガチャを引いた時
		/// </summary>
		public void PlayDrawAnimation()
		{
			// The int overload of Random.Range excludes its upper bound, so with two entries the
			// index is 0 or 1.
			int index = UnityEngine.Random.Range(0, drawVoiceList.Length);
			SoundController.Instance.PlayVoice(drawVoiceList[index]);

			// Idle is set after a fixed 3-second wait instead of through the Complete handler.
			TweenNull.Add(gameObject, 3f).Then(() => skeletonAnimation.state.SetAnimation(0, ANIM_IDLE, true));
		}

		/// <summary>
		/// キャンセルボタンを押したとき
		/// </summary>
		public void PlayCancelAnimation()
		{
			skeletonAnimation.state.SetAnimation(0, ANIM_CANCEL, false);
		}

		public void OnPointerClick(PointerEventData ped)
		{
			tapCount++;

			// The first and second taps play a fixed voice with the talk animation.
			if(tapCount < 3) {
				SoundController.Instance.PlayVoice(3120101);

				skeletonAnimation.state.SetAnimation(0, ANIM_TOP, false);
			} else {
				int index = UnityEngine.Random.Range(0, tapVoiceList.Length);
				SoundController.Instance.PlayVoice(tapVoiceList[index]);

				skeletonAnimation.state.SetAnimation(0, ANIM_TAP, false);
			}
		}
	}
}
