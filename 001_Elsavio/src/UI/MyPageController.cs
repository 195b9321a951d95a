/*
 * Drives the home screen. Start initializes the login bonus, information and present box
 * controllers, then subscribes to their streams, to menu and player events, and to the back
 * button. The OnLoading coroutine waits for player and character data, hides the loading screen,
 * and only then sets up quests, content buttons and guild UI. Content buttons unlock in
 * SetStageButton and again in CheckUnLock on level-up, with PlayerPrefs flags so each first-time
 * unlock animation plays once. The opening effect defers the daily quest attention animation,
 * opens the default information, and that information's end triggers CheckShowModal for the
 * beginner modals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;
using Uween;
using Elsavio.Core.Game.Trial;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.Game.Character;
using Elsavio.Core.WebApi.Response.Event;
using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.WebApi.Response.DailyAppeal;
using Elsavio.Core.WebApi.Response.Notice;
using Elsavio.Core.Game.GameContent;
using Elsavio.Core.Game.Player;
using Elsavio.Core.Game.DailyAppeal;
using Elsavio.Gacha;
using Elsavio.DailyAppeal;
using Elsavio.Guild;

namespace Elsavio.UI
{
	public class MyPageController : MonoBehaviour
	{
		#region SerializeField
		[SerializeField] private PlayerStatusController playerStatusController;
		[SerializeField] private BtnLoadLevel btnShop;
		[SerializeField] private BtnLoadLevel btnMedalShop;
		[SerializeField] private BtnLoadLevel btnGacha;
		[SerializeField] private BtnLoadLevel btnGuild;
		[SerializeField] private BtnLoadLevel btnStory;
		[SerializeField] private BtnLoadLevel btnArena;
		[SerializeField] private BtnLoadLevel btnTrial;
		[SerializeField] private BtnLoadLevel btnTraining;
		[SerializeField] private BtnLoadLevel btnExpedition;
		[SerializeField] private BtnLoadLevel btnRaidBoss;
		[SerializeField] private BtnLoadLevel btnGvG;
		[SerializeField] private BtnLoadLevel btnSideStory;
		[SerializeField] private BtnEvent btnEvent;
		[SerializeField] private BtnCommon btnDailyQuest;
		[SerializeField] private Image imgDailyQuestCharacter;
		[SerializeField] private Animator animCharacterList;
		[SerializeField] private Animator animDailyQuest;
		[SerializeField] private GameObject iconDailyQuestAttention;
		[SerializeField] private GameObject[] dailyQuestAttentionList;
		[SerializeField] private GameObject iconAchievedDailyQuest;
		[SerializeField] private GameObject iconGachaNotice;
		[SerializeField] private GameObject iconShopNotice;
		[SerializeField] private GameObject iconEquipNotice;
		[SerializeField] private GameObject iconSkillNotice;
		[SerializeField] private GameObject iconBigBossNotice;
		[SerializeField] private GameObject iconNormalBossNotice;
		[SerializeField] private GameObject openingEffect;
		[SerializeField] private GameObject map;
		[SerializeField] private GameObject seaWave;
		[SerializeField] private Text txtAchievedDailyQuestNum;
		[SerializeField] private OpenConditionPanel openConditionPanel;
		[SerializeField] private GuildChatController guildChatController;
		[SerializeField] private InformationController informationController;
		[SerializeField] private LoginBonusController loginBonusController;
		[SerializeField] private PresentBoxController presentBoxController;
		[SerializeField] private QuestController questController;
		[SerializeField] private DailyQuestController dailyQuestController;
		[SerializeField] private MenuController menuController;
		[SerializeField] private QuitApplicationPanel quitApplicationPanel;
		[SerializeField] private GameObject debugButtonContainer;
		#endregion

		/// <summary>
		/// True from the start of PlayOpeningEffect until the map tween completes; the daily quest
		/// handler checks it and holds back the attention animation meanwhile.
		/// </summary>
		private bool isPlayingOpening = false;
		/// <summary>
		/// Records that loaded daily quest data asked for an attention animation, so
		/// PlayOpeningEffect can start the one it held back once the opening finishes.
		/// </summary>
		private bool isPlayDailyQuestAttention = false;
		/// <summary>
		/// Set by SetNotice when an event is currently open and never cleared here;
		/// PlayDailyQuestAttentionAnimation returns early while it is true, which also ends its
		/// self-restarting loop.
		/// </summary>
		private bool isOpenEvent = false;

		private void Start()
		{
			Application.targetFrameRate = 60;
			if(SoundController.Instance != null){
				SoundController.Instance.PlayBGM(1001001);
			}
			
			loginBonusController.Init();
			informationController.Init();
			presentBoxController.Init();

			// The login bonus decides when the opening effect plays, and the information panel's
			// default open finishing leads to the beginner modals.
			loginBonusController.OnPlayOpeningEffect.Subscribe(_ => PlayOpeningEffect());
			informationController.OnEndDefaultOpen.Subscribe(_ => CheckShowModal());

			btnDailyQuest.OnEnableClick.Subscribe(_ => dailyQuestController.OpenDailyQuest());
			btnDailyQuest.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));

			// The dictionary carries "clear" (achieved quest count) and "attentionType", where 0
			// to 2 pick one of the first three attention markers and 3 means none. Example: clear
			// 2 and attentionType 1 show "2", show the achieved icon, activate marker 1, and start
			// the attention animation unless the opening is playing.
			dailyQuestController.OnLoadDailyQuest.Subscribe(dic => {
				btnDailyQuest.SetEnable(true);
				imgDailyQuestCharacter.color = Color.white;
				txtAchievedDailyQuestNum.text = dic["clear"].ToString();
				iconAchievedDailyQuest.SetActive(dic["clear"] > 0);
				// Every marker is hidden first so that only the newly chosen one remains visible
				// when quest data reloads.
				foreach( GameObject g in dailyQuestAttentionList ){
					g.SetActive(false);
				}
				if(dic["attentionType"] == 0){
					dailyQuestAttentionList[0].SetActive(true);
				}else if(dic["attentionType"] == 1){
					dailyQuestAttentionList[1].SetActive(true);
				}else if(dic["attentionType"] == 2){
					dailyQuestAttentionList[2].SetActive(true);
				}

				if(dic["attentionType"] != 3){
					isPlayDailyQuestAttention = true;
					if(!isPlayingOpening){
						PlayDailyQuestAttentionAnimation();
					}
				}else{
					isPlayDailyQuestAttention = false;
					iconDailyQuestAttention.SetActive(false);
				}
			}).AddTo(this);

			// With both equip and skill notices, the two icons alternate; with only one, that icon
			// shakes in a loop. With neither, nothing changes, and the list animator stays as it
			// was.
			menuController.OnCheckCharacterNotification.Subscribe(dic => {
				if(dic["equip"] && dic["skill"]){
					StartCharacterNoticeBlink();
					animCharacterList.enabled = true;
				}else if(dic["equip"]){
					iconEquipNotice.SetActive(true);
					PlayCharacterNoticeAnimation(iconEquipNotice, true);
					animCharacterList.enabled = true;
				}else if(dic["skill"]){
					iconSkillNotice.SetActive(true);
					PlayCharacterNoticeAnimation(iconSkillNotice, true);
					animCharacterList.enabled = true;
				}
			}).AddTo(this);

			menuController.OnCheckNotification.Subscribe(notice => SetNotice(notice)).AddTo(this);

			// Each content unlocked by the level-up is checked against the current level and
			// tutorial step, so its button can play the unlock animation straight away.
			PlayerInfo.Instance.OnUpPlayerLevel.Subscribe(contents => {
				foreach(GameContent content in contents){
					CheckUnLock((GameContentID)content.ID, (ushort)PlayerInfo.Instance.PlayerLevel, PlayerInfo.Instance.GetTutorialStep());
				}
			}).AddTo(this);

			PlayerInfo.Instance.OnChangePlayerStatus.Subscribe(_ => playerStatusController.SetPlayerStatus(PlayerInfo.Instance.GetPlayerStatus())).AddTo(this);

			// The device back button asks whether to quit instead of leaving the scene.
			BackButtonController.Instance.OnBack.Subscribe(_ => {
				quitApplicationPanel.OpenQuitApplication();
				SoundController.Instance.PlaySE(2001001);
			}).AddTo(this);

			StartCoroutine(OnLoading());
			if(Debug.isDebugBuild){
				debugButtonContainer.SetActive(true);
			}
		}

		/// <summary>
		/// Polls at the end of each frame until both the battle character data and the player data
		/// report loaded, because the steps after the wait read player status.
		/// </summary>
		private IEnumerator OnLoading()
		{
			// wait for loading bc and player
			while (!BattleCharacterSelect.Instance.isLoad || !PlayerInfo.Instance.isLoad)
			{
				yield return new WaitForEndOfFrame();
			}

			UILoading.Instance.ClearQuery();

			// On a fresh arrival it also waits for the login bonus data before hiding the loading
			// screen at once. A fresh arrival means no previous history, coming from "Login", or a
			// tutorial still at Start. Any other arrival calls HideLoading without that wait.
			if(UILoading.Instance.GetPreviousHistory() == string.Empty || UILoading.Instance.GetPreviousHistory() == "Login" || PlayerInfo.Instance.GetTutorialStep() == TutorialStep.Start){
				// wait for loading login bonus
				while (!loginBonusController.isLoad)
				{
					yield return new WaitForEndOfFrame();
				}
				UILoading.Instance.HideLoadingImmediately();
			}else{
				UILoading.Instance.HideLoading();
			}

			questController.Init();
			SetStageButton(PlayerInfo.Instance.GetPlayerStatus().Level);
			SetGuild();
		}

		/// <summary>
		/// One shake rotates around Z to 7 degrees and back twice, 0.12s per step, 0.48s in total.
		/// When looping it then idles 1.52s and calls itself from the callback, so the cycle
		/// repeats every 2 seconds.
		/// </summary>
		private void PlayCharacterNoticeAnimation(GameObject target, bool isLoop){
			TweenRZ.Add(target, 0.12f, 7f).Then(()=> {
				TweenRZ.Add(target, 0.12f, 0f).Then(()=> {
					TweenRZ.Add(target, 0.12f, 7f).Then(()=> {
						TweenRZ.Add(target, 0.12f, 0f).Then(()=> {
							if(isLoop){
								TweenNull.Add(target, 1.52f).Then(()=> PlayCharacterNoticeAnimation(target, true));
							}
						});
					});
				});
			});
		}

		/// <summary>
		/// Shows the equip icon with one shake for 2 seconds, then the skill icon for 2 seconds,
		/// and restarts from the tween callback, alternating without end.
		/// </summary>
		private void StartCharacterNoticeBlink(){
			iconEquipNotice.SetActive(true);
			iconSkillNotice.SetActive(false);
			PlayCharacterNoticeAnimation(iconEquipNotice, false);
			TweenNull.Add(iconEquipNotice, 2f).Then(()=>{
				iconEquipNotice.SetActive(false);
				iconSkillNotice.SetActive(true);
				PlayCharacterNoticeAnimation(iconSkillNotice, false);
				TweenNull.Add(iconSkillNotice, 2f).Then(()=>{
					StartCharacterNoticeBlink();
				});
			});
		}

		/// <summary>
		/// Disabled-click handlers are attached to every gated button whether or not it is open, so
		/// tapping a locked one shows the condition panel keyed by its content name. For open
		/// content, an "IsShowOpen…" PlayerPrefs value below 1 (0 when never written) plays the
		/// unlock animation once and stores 1; later loads only enable the button.
		/// </summary>
		private void SetStageButton(ushort playerLevel)
		{
			TutorialStep step = PlayerInfo.Instance.GetTutorialStep();

			// ストーリー
			btnStory.SetEnable(true, false);

			// 闘技場
			btnArena.OnDisableClick.Subscribe(_ => openConditionPanel.OpenPanel("Arena"));

			// 訓練
			btnTraining.OnDisableClick.Subscribe(_ => openConditionPanel.OpenPanel("Training"));

			// 遠征
			btnExpedition.OnDisableClick.Subscribe(_ => openConditionPanel.OpenPanel("Expedition"));

			// 試練
			btnTrial.OnDisableClick.Subscribe(_ => openConditionPanel.OpenPanel("Trial"));

			// ギルド
			btnGuild.OnDisableClick.Subscribe(_ => openConditionPanel.OpenPanel("Guild"));

			// 討伐
			btnRaidBoss.OnDisableClick.Subscribe(_ => openConditionPanel.OpenPanel("RaidBoss"));

			// ショップ
			if((int)step >= (int)TutorialStep.Shop)
			{
				// Both shops are enabled without a first-time animation once the tutorial has
				// reached the Shop step.
				btnShop.SetEnable(true, true);
				btnMedalShop.SetEnable(true, true);
			}

			// ガチャ
			if ((int)step >= (int)TutorialStep.Shop)
			{
				if(PlayerPrefs.GetInt("IsShowOpenGacha") < 1){
					btnGacha.StartUnlockAnimation();
					PlayerPrefs.SetInt("IsShowOpenGacha", 1);
					PlayerPrefs.Save();
				}else{
					btnGacha.SetEnable(true, false);
				}
			}

			// アリーナ
			if (GameContent.IsOpen(GameContentID.Arena, playerLevel, step))
			{
				if(PlayerPrefs.GetInt("IsShowOpenArena") < 1){
					btnArena.StartUnlockAnimation();
					PlayerPrefs.SetInt("IsShowOpenArena", 1);
					PlayerPrefs.Save();
				}else{
					btnArena.SetEnable(true, false);
				}
			}

			// 訓練
			if (GameContent.IsOpen(GameContentID.Training, playerLevel, step))
			{
				if(PlayerPrefs.GetInt("IsShowOpenTraining") < 1){
					btnTraining.StartUnlockAnimation();
					PlayerPrefs.SetInt("IsShowOpenTraining", 1);
					PlayerPrefs.Save();
				}else{
					btnTraining.SetEnable(true, false);
				}
			}

			// 遠征
			if (GameContent.IsOpen(GameContentID.Expedition, playerLevel, step))
			{
				// The expedition button object is activated here before it is unlocked or enabled;
				// no other button is.
				btnExpedition.gameObject.SetActive(true);
				if(PlayerPrefs.GetInt("IsShowOpenExpedition") < 1){
					btnExpedition.StartUnlockAnimation();
					PlayerPrefs.SetInt("IsShowOpenExpedition", 1);
					PlayerPrefs.Save();
				}else{
					btnExpedition.SetEnable(true, false);
				}
			}

			// 試練
			if (GameContent.IsOpen(GameContentID.Trial, playerLevel, step))
			{
				if(PlayerPrefs.GetInt("IsShowOpenTrial") < 1){
					btnTrial.StartUnlockAnimation();
					PlayerPrefs.SetInt("IsShowOpenTrial", 1);
					PlayerPrefs.Save();
				}else{
					btnTrial.SetEnable(true, false);
				}
			}

			// Both guild kinds share the "IsShowOpenGuild" key, so if both are open on the same
			// load, the first check animates and stores 1 and the second only enables.
			if (GameContent.IsOpen(GameContentID.BeginnerGuild, playerLevel, step))
			{
				// ギルド
				if(PlayerPrefs.GetInt("IsShowOpenGuild") < 1){
					btnGuild.StartUnlockAnimation();
					PlayerPrefs.SetInt("IsShowOpenGuild", 1);
					PlayerPrefs.Save();
				}else{
					btnGuild.SetEnable(true, false);
				}
			}

			if (GameContent.IsOpen(GameContentID.NormalGuild, playerLevel, step))
			{
				// ギルド加入時
				if(PlayerPrefs.GetInt("IsShowOpenGuild") < 1){
					btnGuild.StartUnlockAnimation();
					PlayerPrefs.SetInt("IsShowOpenGuild", 1);
					PlayerPrefs.Save();
				}else{
					btnGuild.SetEnable(true, false);
				}
			}

			// Google Play Games sign-in is attempted only after the tutorial has passed the
			// Purchased step.
			if((int)step >= (int)TutorialStep.Purchased){
				GlobalContainer.GooglePlayGameServiceManager.AutoSignIn();
			}
		}

		private void SetGuild()
		{
			// Guild chat and the raid boss button appear only for a player who belongs to a guild;
			// raid boss access is keyed to membership, not level.
			if (PlayerInfo.Instance.GetPlayerStatus().GuildID.HasValue)
			{
				guildChatController.gameObject.SetActive(true);
				// ギルド情報を取得してくる
				Elsavio.Guild.WebApiRequester.GetOwn().Do(data => {  //ギルド情報を取得
					// A destroyed Unity object compares equal to null, so a response arriving
					// after this screen has been torn down is dropped.
					if (playerStatusController == null)
					{
						return;
					}
					guildChatController.Init(data.Guild);
					playerStatusController.SetGuildInfo(data.Guild);
				}).Subscribe(_ =>{});

				if(PlayerPrefs.GetInt("IsShowOpenRaidBoss") < 1){
					btnRaidBoss.StartUnlockAnimation();
					PlayerPrefs.SetInt("IsShowOpenRaidBoss", 1);
					PlayerPrefs.Save();
				}else{
					btnRaidBoss.SetEnable(true, false);
				}
			}
		}

		/// <summary>
		/// Called for each content unlocked by a level-up. Unlike SetStageButton, it plays the
		/// animation without checking the stored flag, then writes the flag for the four stage
		/// contents. The guild branch animates only and leaves "IsShowOpenGuild" untouched.
		/// </summary>
		private void CheckUnLock(GameContentID categoryName, ushort playerLevel, TutorialStep tutorialStep)
		{
			bool isUpLevelPurchased = GameContent.IsOpen(categoryName, playerLevel, tutorialStep);
			if (!isUpLevelPurchased)
			{
				return;
			}

			if (categoryName == GameContentID.Arena)
			{
				btnArena.StartUnlockAnimation();
				PlayerPrefs.SetInt("IsShowOpenArena", 1);
				PlayerPrefs.Save();
			}
			else if (categoryName == GameContentID.Training)
			{
				btnTraining.StartUnlockAnimation();
				PlayerPrefs.SetInt("IsShowOpenTraining", 1);
				PlayerPrefs.Save();
			}
			else if (categoryName == GameContentID.Trial)
			{
				btnTrial.StartUnlockAnimation();
				PlayerPrefs.SetInt("IsShowOpenTrial", 1);
				PlayerPrefs.Save();
			}
			else if (categoryName == GameContentID.Expedition)
			{
				btnExpedition.StartUnlockAnimation();
				PlayerPrefs.SetInt("IsShowOpenExpedition", 1);
				PlayerPrefs.Save();
			}
			else if (categoryName == GameContentID.BeginnerGuild || categoryName == GameContentID.NormalGuild)
			{
				btnGuild.StartUnlockAnimation();
			}
		}

		/// <summary>
		/// Notice icons are only switched on here, never off. A special raid boss notice takes
		/// precedence over a normal one, and unread normal guild chat takes precedence over
		/// beginner guild chat.
		/// </summary>
		private void SetNotice(MyPageNoticeResponse notice)
		{
			uint unixTime = GlobalContainer.TimeHandler.UnixTime;

			if(notice.CanLotFreeGacha && iconGachaNotice != null){
				iconGachaNotice.SetActive(true);
			}
			if(notice.HasShopNotice && iconShopNotice != null){
				iconShopNotice.SetActive(true);
			}
			if(notice.HasSpecialRaidBossDiscoveryNotice && iconBigBossNotice != null){
				iconBigBossNotice.SetActive(true);
			}else if(notice.HasNormalRaidBossDiscoveryNotice && iconNormalBossNotice != null){
				iconNormalBossNotice.SetActive(true);
			}
			if(notice.UnreadNormalGuildChatNotice != null && notice.UnreadNormalGuildChatNotice.Length > 0){
				guildChatController.SetNoticeMessage(notice.UnreadNormalGuildChatNotice);
			}else if(notice.UnreadBegginerGuildChatNotice != null && notice.UnreadBegginerGuildChatNotice.Length > 0){
				guildChatController.SetNoticeMessage(notice.UnreadBegginerGuildChatNotice);
			}
			if(notice.UnreadPrivateChatNotice && guildChatController != null){
				guildChatController.SetNotice();
			}

			btnEvent.SetEventBtn(notice.EventNotices);
			foreach(EventNotice notice_event in notice.EventNotices){
				// An event counts as open when OpenedAt is at or before now and DisappearedAt is
				// after now. Example: OpenedAt 1000 and DisappearedAt 2000 match at 1500 but not
				// at 2000.
				if(unixTime >= notice_event.OpenedAt && unixTime < notice_event.DisappearedAt){
					isOpenEvent = true;
					// Pausing the tweens and hiding the icon stops a running attention cycle, and
					// isOpenEvent keeps it from starting again.
					iconDailyQuestAttention.PauseTweens();
					iconDailyQuestAttention.SetActive(false);
					break;
				}
			}
		}

		private void PlayOpeningEffect()
		{
			isPlayingOpening = true;
			iconDailyQuestAttention.SetActive(false);
			seaWave.SetActive(false);
			// Deactivating and reactivating the effect object makes it go through enable again, so
			// it replays even if it was already active.
			openingEffect.SetActive(false);
			openingEffect.SetActive(true);
			// The map scales from 0.8 to 1 over 2.3 seconds with a quintic ease-in; the completion
			// callback ends the opening state and resumes whatever the opening held back.
			TweenSXY.Add(map, 2.3f, 1f).From(0.8f).EaseInQuint().Then(()=>{
				isPlayingOpening = false;
				seaWave.SetActive(true);
				openingEffect.SetActive(false);

				// Default information opens only after the Purchased tutorial step and while no
				// tutorial is open, and its end triggers CheckShowModal.
				if((int)PlayerInfo.Instance.GetTutorialStep() >= (int)TutorialStep.Purchased && !PlayerInfo.Instance.isOpenTutorial){
					StartCoroutine(informationController.OpenDefaultInformation());
				}

				if(isPlayDailyQuestAttention){
					PlayDailyQuestAttentionAnimation();
				}
			});
			SoundController.Instance.PlaySE(2001022);
		}

		/// <summary>
		/// Builds the list of beginner appeals that may apply, asks the server which are active,
		/// and shows modals for the ones it returns.
		/// </summary>
		private void CheckShowModal()
		{
			List<DailyAppealID> dailyAppealIDList = new List<DailyAppealID>();
			if(PlayerInfo.Instance.GetPlayerStatus().CanReceiveStoryBeginnerReward)
			{
				dailyAppealIDList.Add(DailyAppealID.BeginnerStoryReward);
			}
			// A positive difference between the purchase limit and the current Unix time means the
			// beginner purchase window is still open. Example: limit 5000 and now 4000 leave 1000,
			// so it is added.
			if((int)(PlayerInfo.Instance.GetPlayerStatus().BegginerPurchaseLimitAt - GlobalContainer.TimeHandler.UnixTime) > 0)
			{
				dailyAppealIDList.Add(DailyAppealID.BegginerPurchase);
			}

			if(dailyAppealIDList.Count > 0){
				Elsavio.DailyAppeal.WebApiRequester.GetDailyAppeals(dailyAppealIDList).Do(res => {
					// More than one active appeal shows the incentive modal and opens the purchase
					// modal when it closes. Exactly one shows its matching modal, and none shows
					// nothing.
					if(res.DailyAppeals.Length > 1){
						//新規インセンティブも購入ボタンも表示
						BeginnerInsentiveModal modal_insentive = Instantiate(Resources.Load<BeginnerInsentiveModal>("Event/Beginner/BeginnerInsentiveModal"));
						modal_insentive.OnCloseModal.Subscribe(_ => {
							BeginnerPurchaseModal modal_purchase = Instantiate(Resources.Load<BeginnerPurchaseModal>("Event/Beginner/BeginnerPurchaseModal"));
						});
					}else if(res.DailyAppeals.Length == 1){
						if(res.DailyAppeals[0].ID == DailyAppealID.BeginnerStoryReward)
						{
							BeginnerInsentiveModal modal_insentive = Instantiate(Resources.Load<BeginnerInsentiveModal>("Event/Beginner/BeginnerInsentiveModal"));
						}
						else if(res.DailyAppeals[0].ID == DailyAppealID.BegginerPurchase)
						{
							BeginnerPurchaseModal modal_purchase = Instantiate(Resources.Load<BeginnerPurchaseModal>("Event/Beginner/BeginnerPurchaseModal"));
						}
					}
				}).Subscribe(_ => { });
			}
		}

		/// <summary>
		/// デイリークエスト注目アニメーション
		/// </summary>
		private void PlayDailyQuestAttentionAnimation()
		{
			// One cycle fades the icon in over 0.3s after a 0.5s delay and restarts the animator
			// by toggling its object. The icon pulses 1→1.3→1→1.3→1 at 0.15s per step, fades out
			// over 0.2s after 10s, idles 10s, then restarts, about 21 seconds per cycle.
			if(isOpenEvent){
				return;
			}

			iconDailyQuestAttention.SetActive(true);
			TweenA.Add(iconDailyQuestAttention, 0.3f, 1f).From(0f).Delay(0.5f)
			.Then(()=>{
				animDailyQuest.enabled = true;
				animDailyQuest.gameObject.SetActive(false);
				animDailyQuest.gameObject.SetActive(true);
				TweenSXY.Add(iconDailyQuestAttention, 0.15f, 1.3f)
				.Then(()=>{
					TweenSXY.Add(iconDailyQuestAttention, 0.15f, 1f)
					.Then(()=>{
						TweenSXY.Add(iconDailyQuestAttention, 0.15f, 1.3f)
						.Then(()=>{
							TweenSXY.Add(iconDailyQuestAttention, 0.15f, 1f);
						});
					});
				});
				TweenA.Add(iconDailyQuestAttention, 0.2f, 0f).Delay(10f)
				.Then(()=>{
					animDailyQuest.enabled = false;
					TweenNull.Add(iconDailyQuestAttention, 10f)
					.Then(()=>{
						PlayDailyQuestAttentionAnimation();
					});
				});
			});
		}
	}
}
