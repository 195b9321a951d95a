/*
 * Shows another player's profile in a modal panel. Open requests the player's detail from the web
 * API, and SetPlayerInfo fills in the name, level, arena ranks, deck score, deck icons, guild and
 * block state. Only after that is the panel activated and faded in. The button handlers wired in
 * Start read the playerStatus and playerGuild fields stored by the last SetPlayerInfo. The isOpen
 * flag is set when the panel appears and cleared after the fade-out in Close, and it lets the
 * shared back-button stream close this panel only while it shows.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
	public class GuildPlayerInfoPanel : MonoBehaviour
	{
		// 画像
		[SerializeField]
		private Image imgPlayerIcon;

		// テキスト
		[SerializeField]
		private Text txtPlayerName;
		[SerializeField]
		private Text txtPlayerLevel;
		[SerializeField]
		private Text txtRanking;
		[SerializeField]
		private Text txtHighestRanking;
		[SerializeField]
		private Text txtTotalScore;
		[SerializeField]
		private Text txtGuildName;

		[SerializeField]
		private CharacterStatusIcon[] characterIconList;

		// ボタン
		[SerializeField]
		private BtnCommon btnGuild;
		[SerializeField]
		private BtnCommon btnMessage;
		[SerializeField]
		private BtnCommon btnBlock;
		[SerializeField]
		private BtnCommon btnClose;
		[SerializeField]
		private BtnCommon btnCloseOverlay;

		// アラートモーダル
		[SerializeField]
		private AlertModal alertNotBlockAnyMore;

		// 処理中
		[SerializeField]
		private GameObject processing;

		// イベント
		public UniRx.Subject<global::Elsavio.Core.WebApi.Response.Guild.Guild> OnOpenGuild = new UniRx.Subject<global::Elsavio.Core.WebApi.Response.Guild.Guild>();
		/// <summary>
		/// Emits the shown player's status when the message button is tapped, after which the panel
		/// closes itself.
		/// </summary>
		public UniRx.Subject<global::Elsavio.Core.WebApi.Response.OtherPlayerStatus> OnOpenMessage = new UniRx.Subject<global::Elsavio.Core.WebApi.Response.OtherPlayerStatus>();

		/// <summary>
		/// True from the moment Open's response shows the panel until Close's fade-out has
		/// finished, so it is still true during the fade-out.
		/// </summary>
		private bool isOpen;

		/// <summary>
		/// Set by SetPlayerInfo; its ID is what the block and unblock requests send.
		/// </summary>
		private global::Elsavio.Core.WebApi.Response.OtherPlayerStatus playerStatus;
		private global::Elsavio.Core.WebApi.Response.Guild.Guild playerGuild;

		#region MonoBehaviour

		/// <summary>
		/// Start この MonoBehaviour の初回更新直前に呼ばれます.
		/// </summary>
		private void Start()
		{
			// ボタンタップ時の処理
			this.btnClose.OnEnableClick.Subscribe(
				_ => this.Close());
			this.btnClose.OnPlaySE.Subscribe(
				_ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001003u));

			this.btnCloseOverlay.OnEnableClick.Subscribe(
				_ => this.Close());
			this.btnCloseOverlay.OnPlaySE.Subscribe(
				_ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001003u));

			this.btnGuild.OnEnableClick.Subscribe(
				_ => this.OnOpenGuild.OnNext(this.playerGuild));
			this.btnGuild.OnPlaySE.Subscribe(
				_ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001001u));

			this.btnMessage.OnEnableClick.Subscribe(
				_ =>
				{
					// Emitted before Close starts its fade-out, so the subscriber gets the status
					// that was on screen.
					this.OnOpenMessage.OnNext(this.playerStatus);
					this.Close();
				});
			this.btnMessage.OnPlaySE.Subscribe(
				_ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001001u));

			// The block button's enabled state mirrors the block state: enabled means not blocked.
			// A successful block disables the button, which routes the next tap to OnDisableClick
			// and the unblock request. A response carrying an Error opens the alert instead and
			// leaves the button enabled.
			this.btnBlock.OnEnableClick.Subscribe(
				_ =>
				{
					this.processing.SetActive(true);
					// The empty Subscribe attaches the chain so the Do callback runs with the
					// response, hiding the indicator before either branch.
					GlobalContainer.ChatManager.BlockPrivateChatMessage(this.playerStatus.ID).Do(res =>
					{
						this.processing.SetActive(false);
						if (res.Error != null)
						{
							this.alertNotBlockAnyMore.OnOpen();
						}
						else
						{
							this.btnBlock.SetEnable(false);
						}
					}).Subscribe(__ => { });
				});
			this.btnBlock.OnDisableClick.Subscribe(
				_ =>
				{
					global::Elsavio.UI.SoundController.Instance.PlaySE(2001001u);
					this.processing.SetActive(true);
					// Tapping the disabled button unblocks; on success the button is enabled
					// again, and the error callback hides the processing indicator while the
					// button stays disabled.
					GlobalContainer.ChatManager.UnblockPrivateChatMessage(this.playerStatus.ID).Do(__ =>
					{
						this.processing.SetActive(false);
						this.btnBlock.SetEnable(true);
					}).Subscribe(__ => { }, __ => this.processing.SetActive(false));
				}
			);
			this.btnBlock.OnPlaySE.Subscribe(
				_ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001001u));

            // 戻るボタン時の処理
            BackButtonController.Instance.OnCloseModal
                                         .Subscribe(_ =>
                                         {
                                             // The back-button stream reaches every listener, so
                                             // this panel reacts only while it is showing.
                                             if (!this.isOpen)
                                             {
                                                 return;
                                             }

                                             this.Close();
                                             global::Elsavio.UI.SoundController.Instance.PlaySE(2001003u);
                                         })
                                         .AddTo(this);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Player情報を設定
        /// </summary>
        private void SetPlayerInfo(global::Elsavio.Core.WebApi.Response.Players.GetOtherPlayerDetailResponse data)
		{
            var arenaRank = data.PlayerArena.DeckCharacters;
            // The deck length caps how many icon slots get filled below.
            var length = arenaRank.Length;
            var score = 0;

            this.playerStatus = data.PlayerStatus;
            this.playerGuild = data.Guild;
            this.imgPlayerIcon.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(data.PlayerStatus.AvatarCharacterID, "thumb_1");
			this.txtPlayerName.text = data.PlayerStatus.Name;
            this.txtPlayerLevel.text = data.PlayerStatus.Level.ToString();
            // Rank must have a value of at least 1 to be shown, so null or 0 shows "-"; BestRank
            // only needs a value.
            this.txtRanking.text = (data.PlayerArena.Rank.HasValue && data.PlayerArena.Rank >= 1) ? data.PlayerArena.Rank.ToString() : "-";
            this.txtHighestRanking.text = data.PlayerArena.BestRank.HasValue ? data.PlayerArena.BestRank.ToString() : "-";

			// Each deck character's score comes from a CharacterStatus built with its master data
			// and is cast to int before adding, e.g. 1200, 980 and 1500 give 3680. Every deck
			// member counts, even ones past the last icon slot.
			foreach (var character in data.PlayerArena.DeckCharacters)
			{
				var characterStatus = new global::Elsavio.Game.CharacterStatus(character, GlobalContainer.MasterManager.CharacterMaster.Get(character.CharacterID));

				score += (int)characterStatus.Score;
			}

			// The format groups thousands, so 3680 displays as 3,680 under a culture that uses
			// commas.
			this.txtTotalScore.text = string.Format("{0:#,0}\r", score);

			#region キャラクター

			// Slots fill in deck order: with 3 deck characters and 5 slots, slots 0 to 2 show
			// icons and 3 to 4 are hidden. Deck members past the last slot get no icon.
			for (int i = 0, il = this.characterIconList.Length; i < il; i++)
			{
				if (i < length)
				{
					var characterData = new CharacterStatusIcon.CharacterData();
                    var character = data.PlayerArena.DeckCharacters[i];
                    var characterMaster = GlobalContainer.MasterManager.CharacterMaster.Get(character.CharacterID);
                    var characterTagSet = new global::Elsavio.Core.Game.Character.CharacterTagSet(characterMaster.TagFlags);

					characterData.CharacterID = character.CharacterID;
                    characterData.Level = character.Level;
                    characterData.EvolutionLevel = character.EvolutionLevel;
                    characterData.PromotionLevel = character.PromotionLevel;
                    // IsDeca comes from the master's tag flags, not from the player's own
                    // character data.
                    characterData.IsDeca = characterTagSet.IsDeca;
                    this.characterIconList[i].SetInfo(characterData);
					this.characterIconList[i].gameObject.SetActive(true);
				}
				else
				{
					this.characterIconList[i].gameObject.SetActive(false);
				}
			}

			#endregion

			#region ギルド

			// The check uses PlayerStatus.GuildID but reads data.Guild, so a guild ID is taken to
			// come with Guild data. Without one the guild button is hidden, so OnOpenGuild can
			// only fire when a guild exists.
			if (data.PlayerStatus.GuildID.HasValue)
			{
				// 初心者ギルドの名称置き換え
                if (data.Guild.Category == global::Elsavio.Core.Game.Guild.GuildCategory.Beginner)
                {
                    this.txtGuildName.text = GlobalContainer.LocalizationManager.GetText("UI.Noun.BeginnerGuildName");
                } else
                {
                    this.txtGuildName.text = data.Guild.Name;
                }

				this.btnGuild.gameObject.SetActive(true);
			}
			else
			{
				this.btnGuild.gameObject.SetActive(false);
			}

			#endregion

			#region ブロックボタン

			// A true BlockGroupChatMessage disables the button, matching the rule that disabled
			// means blocked.
			this.btnBlock.SetEnable(!data.BlockGroupChatMessage);

			#endregion
		}

		/// <summary>
		/// Open this instance.
		/// </summary>
		public void Open(uint id, bool isOpenMessage = false)
        {
            // The indicator stays up until the response arrives; the panel is activated only
            // inside the callback, after its contents are filled.
            this.processing.SetActive(true);

			var playerApi = new global::Elsavio.Player.WebApiRequester();

			playerApi.GetOtherPlayerDetail(id).Do(
				(res) =>
				{
					this.SetPlayerInfo(res);
				    this.processing.SetActive(false);
                    this.isOpen = true;
					this.gameObject.SetActive(true);

					// Tweens the panel from 0 up to 1, the reverse of the tween to 0 in Close.
					TweenA.Add(this.gameObject, 0.1f, 1.0f).From(0.0f);
					BackButtonController.Instance.IsModalOpen(true);
				}
			).Subscribe(_ => {});

            // Runs right after the request is subscribed, not in the callback; true hides the
            // message button.
            this.btnMessage.gameObject.SetActive(!isOpenMessage);
        }

		/// <summary>
		/// プレイヤー情報を閉じる
		/// </summary>
		public void Close()
		{
            // Clearing isOpen, deactivating and resetting the back-button modal flag all wait for
            // the tween to 0 to finish.
            TweenA.Add(this.gameObject, 0.1f, 0f)
                   .Then(() =>
				   {                       
			         this.isOpen = false;
                     this.gameObject.SetActive(false);
					 BackButtonController.Instance.IsModalOpen(false);
				   });  
        }
        #endregion
    }
}
