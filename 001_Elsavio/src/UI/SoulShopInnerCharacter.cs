namespace Elsavio.UI
{
	using UniRx;

	/// <summary>
	/// 女将の内装キャラクター（魂ショップ）を表現するモノビヘイビア.
	/// </summary>
	public class SoulShopInnerCharacter : ShopInnerCharacter
	{
		/// <summary>
		/// Tap clip names are this prefix plus a number, e.g. "shop_tap" + 1 gives "shop_tap1".
		/// </summary>
		private const string ANIM_TAP = "shop_tap" ;

		private uint talkVoice 		= 3514110;
		private uint reactionVoice 	= 3514104;
		private uint tapVoice 		= 3514109;

		public SoulShopInnerCharacter() {}


		/// <summary>
		/// Start this instance.
		/// </summary>
		public override void Start()
		{
			base.Start();

			// 会話アニメのイベントに会話ボイスをセットする
			OnPlayTalk.Subscribe( n => {
				this.PlayTalkVoice( n );
			});

			// リアクションアニメのイベントにリアクションボイスをセットする
			OnPlayReaction.Subscribe( n => {
				this.PlayReactionVoice( n );
			});

			// Each tap restarts the tap clip and voice, so a tap during a running tap animation
			// cuts it off.
			OnPlayTap.Subscribe( tapCount => {
				this.PlayTapAnimation( tapCount );
			});
		}



		/// <summary>
		/// Plaies the talk voice.
		/// </summary>
		private void PlayTalkVoice(int actionIndex) {
			SoundController.Instance.PlayVoice( this.talkVoice );
		}



		/// <summary>
		/// Plaies the reaction voice.
		/// </summary>
		/// <param name="actionIndex">Action index.</param>
		private void PlayReactionVoice(int actionIndex){
			SoundController.Instance.PlayVoice( this.reactionVoice );
		}


		/// <summary>
		/// Plaies the tap animation.
		/// </summary>
		/// <param name="tapCount">Tap count.</param>
		private void PlayTapAnimation(int tapCount) {
			int i = 1;
			// Track 0 with loop false plays the clip once and replaces whatever runs on that
			// track.
			skeletonAnim.state.SetAnimation( 0, ANIM_TAP + i.ToString(), false );

			SoundController.Instance.PlayVoice( this.tapVoice );
		}
	}
}
