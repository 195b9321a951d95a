/*
 * Gives the startup login bonus character voice lines and Spine animations. In Start it subscribes
 * to the base class's OnPlayAppear, OnPlayGet and OnPlayTap streams. The appear event always plays
 * one fixed voice. Get and tap each draw one random index, which picks both the animation name and
 * the voice from that event's list, so the two stay paired.
 */
using System;
using Spine;
using UnityEngine;
using UniRx;

namespace Elsavio.UI {
	public class StartUpLoginBonusCharacter : LoginBonusCharacter {
		private const string ANIM_TAP = "tap";
		private const string ANIM_GET = "get";

		/// <summary>
		/// Entry i plays alongside the animation named with suffix i+1, so the animation count must
		/// match the list length.
		/// </summary>
		uint[] _getVoiceList = new uint[]{ 3107104,3107103 };
		uint[] _tapVoiceList = new uint[]{ 3107102,3107105 };

		public StartUpLoginBonusCharacter(){
		}

		public override void Start ()
		{
			base.Start ();

			OnPlayAppear.Subscribe (n => {
				PlayAppearVoice(n);
			});

			OnPlayGet.Subscribe (n => {
				PlayGetVoice(n);
			});

			OnPlayTap.Subscribe (tapCount => {
				PlayTapAnimation(tapCount);
			});
		}

		void PlayAppearVoice(int actionIndex){
			SoundController.Instance.PlayVoice(3107101);
		}

		void PlayGetVoice(int actionIndex){

			// Random.Range with int arguments excludes the maximum, so rand is 0 or 1 here and
			// animIndex makes it 1-based, giving "get1" or "get2".
			int rand = UnityEngine.Random.Range(0, _getVoiceList.Length);
			int animIndex = rand + 1;

			var animName = ANIM_GET + animIndex;
			// Plays on track 0 without looping, replacing whatever that track was playing.
			skeletonAnim.state.SetAnimation (0, animName, false);

			// SE再生
			SoundController.Instance.PlayVoice(_getVoiceList[rand]);
		}

		void PlayTapAnimation(int tapCount){

			// This uses the same pairing as get: rand 0 gives "tap1" with the first tap voice, and
			// rand 1 gives "tap2" with the second.
			int rand = UnityEngine.Random.Range(0, _tapVoiceList.Length);
			int animIndex =  rand + 1 ;
			
			var animName = ANIM_TAP + animIndex;
			skeletonAnim.state.SetAnimation (0, animName, false);

			// SE再生
			SoundController.Instance.PlayVoice(_tapVoiceList[rand]);
		}
	}
}
