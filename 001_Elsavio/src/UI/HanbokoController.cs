/*
 * Runs the raid-boss event screen. Start wires buttons and singleton streams, then the OnLoading
 * coroutine waits until player info, character selection and a matching event notice from the menu
 * are ready before it requests the event index. Each boss in the response gets a list panel and a
 * detail panel. The details go into activeDetailList or escapedDetailList, which back the
 * scrollers; a scroll-end event shows one detail at a time. OnSelectBattle stores the boss ID and
 * BP in fields that the OnStartBattle handler later reads. Collecting a reward moves a detail from
 * the active list to the escaped list and adjusts the scroller counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.WebApi.Response.Player;
using UniLinq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
	public class HanbokoController : MonoBehaviour
	{
		/// <summary>
		/// SwitchTab indexes containerList and bossDetailContainerList with every tab index, so
		/// both must be at least as long as tabList.
		/// </summary>
		[SerializeField] BtnCommon[]tabList;
		[SerializeField] GameObject[]containerList;
		/// <summary>
		/// Scroller 0 pages through activeDetailList and every other scroller pages through
		/// escapedDetailList, as set up in InitScroller.
		/// </summary>
		[SerializeField] JustScroller[]scrollerList;
		[SerializeField] GameObject[]bossDetailContainerList;
		[SerializeField] GameObject activeDetailWrapper;
		[SerializeField] GameObject escapedDetailWrapper;
		[SerializeField] GameObject activeWrapper;
		[SerializeField] GameObject defeatWrapper;
		[SerializeField] GameObject escapedWrapper;
		[SerializeField] BossListPanel bossPanelPref;
		[SerializeField] HanbokoDetailPanel bossDetailPref;
		[SerializeField] RewardDetailPanel rewardDetailPanel;
		[SerializeField] BattleDetailPanel battleDetailPanel;
		[SerializeField] GetRewardModal getRewardModal;
		[SerializeField] BPRecoverByItemModal bpRecoverByItemModal;
		[SerializeField] Text txtEventPoint;
		[SerializeField] EventChatController eventChatController;
		[SerializeField] BtnCommon btnReload;
		[SerializeField] BtnCommon btnDiscoverRanking;
		[SerializeField] BtnCommon btnPointRanking;
		[SerializeField] BtnCommon btnTopDiscoverRanking;
		[SerializeField] BtnCommon btnTopPointRanking;
		[SerializeField] BtnCommon btnPastRecords;
		[SerializeField] BtnCommon btnHelp;
		[SerializeField] SimpleModal helpPanel;
		[SerializeField] GuildRankingPanel guildRankingPanel;
		[SerializeField] PlayerRankingPanel pointRankingPanel;
		[SerializeField] MenuController menuController;
		[SerializeField] HanbokoTopPanel hanbokoTopPanel;
		[SerializeField] HanbokoTopTab hanbokoTopTab;
		[SerializeField] HanbokoPastRecordsPanel hanbokoPastRecordsPanel;
		[SerializeField] GameObject btnWrapper;
		[SerializeField] GameObject endEventAlert;
		[SerializeField] GameObject processing;
		
		/// <summary>
		/// raidBossID and useBP are written when a detail raises OnSelectBattle and read later by
		/// the OnStartBattle handler, so they describe the last boss picked.
		/// </summary>
		uint raidBossID;
		uint playerRankingID;
		uint guildRankingID;
		string ownGuildName;
		byte useBP;
		int currentTabIndex;
		/// <summary>
		/// Last detail index reached on tab 0; index 0 is always hanbokoTopPanel, so 0 means the
		/// top panel is showing.
		/// </summary>
		int activeScrollerIndex;
		uint[]defaultCharacterIdList;
		Core.WebApi.Response.Event.EventNotice eventNotice;
		/// <summary>
		/// Set only inside a successful ranking callback, so the fetched data is reused on later
		/// opens.
		/// </summary>
		bool isGetGuildRanking;
		bool isGetPointRanking;
		/// <summary>
		/// Set by the LoadEventData callback; OnLoading polls it every frame.
		/// </summary>
		bool isLoad;
		List<BossListPanel>activePanelList = new List<BossListPanel>();
		List<BossListPanel>defeatedPanelList = new List<BossListPanel>();
		/// <summary>
		/// Entry 0 is hanbokoTopPanel's object, added in Start and again in ReloadRaidBossData
		/// before any boss detail.
		/// </summary>
		List<GameObject>activeDetailList = new List<GameObject>();
		List<GameObject>escapedDetailList = new List<GameObject>();
		/// <summary>
		/// Maps a damage ratio to the event-point coefficient that starts at that ratio; filled by
		/// SetDamageBonusRatio.
		/// </summary>
		Dictionary<float, float>damageRatioMap = new Dictionary<float, float>();
		Dictionary<float, float>guildPointMap = new Dictionary<float, float>();

		void Start()
		{
			defaultCharacterIdList = BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultHanbokoBattleCharacter");

			for (int i = 0, length = tabList.Length; i < length; i++)
			{
				tabList[i].OnEnableClick.Subscribe(SwitchTab);
				tabList[i].OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001u));
			}

			btnReload.OnEnableClick.Subscribe(_ => ReloadRaidBossData());
			btnReload.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001u));

			btnPastRecords.OnEnableClick.Subscribe(_ => hanbokoPastRecordsPanel.OpenRecords());
			btnPastRecords.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001u));

			btnDiscoverRanking.OnEnableClick.Subscribe(_ => OpenGuildRanking());
			btnDiscoverRanking.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001u));

			btnPointRanking.OnEnableClick.Subscribe(_ => OpenPointRanking());
			btnPointRanking.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001u));

			btnTopDiscoverRanking.OnEnableClick.Subscribe(_ => OpenGuildRanking());
			btnTopDiscoverRanking.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001u));

			btnTopPointRanking.OnEnableClick.Subscribe(_ => OpenPointRanking());
			btnTopPointRanking.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001u));

			btnHelp.OnEnableClick.Subscribe(_ => helpPanel.Open());
			btnHelp.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001u));

			// Entries without a BossDetailPanel component are skipped.
			PlayerInfo.Instance.OnChangedBP.Subscribe(bp =>
			{
				foreach (var detail in activeDetailList)
				{
					var panel = detail.GetComponent<BossDetailPanel>();
					if (panel != null)
					{
						panel.SetBPButtonState();
					}
				}
			}).AddTo(this);

			// Saves the chosen party as the default for this event, then starts the battle with
			// the boss and BP stored by OnSelectBattle.
			BattleCharacterSelect.Instance.OnStartBattle.Subscribe(data =>
			{
				BattleCharacterSelect.Instance.SaveDefaultCharacter("DefaultHanbokoBattleCharacter", data.playerCharacterIDs);
				BattleScene.Bridge.Transition.TransitToHanbokoEventBattle(raidBossID, data.playerCharacterIDs, useBP);
			}).AddTo(this);

			// Shows the current tab's detail container again one frame after selection closes; it
			// was hidden 0.3 s after the selection panel opened.
			BattleCharacterSelect.Instance.OnClosePanel.Subscribe(data =>
			{
				Observable.TimerFrame(1).Subscribe(_ =>
				{
					bossDetailContainerList[currentTabIndex].SetActive(true);
				});
			}).AddTo(this);

			// Takes the first Hanboko notice; setting eventNotice is what lets OnLoading proceed.
			// With no such notice, the end alert is shown instead and loading never continues.
			menuController.OnCheckNotification.Subscribe(notice =>
			{
				var isFind = false;
				foreach (var specificTimeEvent in notice.EventNotices)
				{
					if (specificTimeEvent.EventType == Core.Game.Event.EventType.Hanboko)
					{
						isFind = true;
						eventNotice = specificTimeEvent;
						break;
					}
				}

				if (!isFind)
				{
					endEventAlert.SetActive(true);
					SoundController.Instance.PlayBGM(1004002u);
					UILoading.Instance.HideLoading();
				}
			}).AddTo(this);

			// The character list is reloaded unless the previous scene was the battle scene.
			if (UILoading.Instance.GetPreviousHistory() != "BattleScene")
			{
				BattleCharacterSelect.Instance.ReloadCharacterList();
			}

			BackButtonController.Instance.OnBack.Subscribe(_ =>
			{
				UILoading.Instance.LoadScene("Main");
				SoundController.Instance.PlaySE(2001003u);
			}).AddTo(this);

			activeDetailList.Add(hanbokoTopPanel.gameObject);

			// The maps must be filled before OnLoading builds panels, because CreateBossPanel
			// passes them to every detail.
			SwitchTab(0);
			SetDamageBonusRatio();
			SetGuildPointMap();
			StartCoroutine(OnLoading());
		}

		IEnumerator OnLoading()
		{
			// Waits frame by frame; if eventNotice is never set, the loop keeps waiting.
			while (!PlayerInfo.Instance.isLoad || !BattleCharacterSelect.Instance.isLoad || eventNotice == null)
			{
				yield return new WaitForEndOfFrame();
			}

			LoadEventData();

			// isLoad stays false when the response has a CannotShow error, so the loop keeps
			// waiting and nothing below runs.
			while (!isLoad)
			{
				yield return new WaitForEndOfFrame();
			}

			// "{0:#,0}" groups thousands, e.g. 1234567 becomes "1,234,567", followed by a carriage
			// return.
			txtEventPoint.text = string.Format("{0:#,0}\r", PlayerInfo.Instance.GetPlayerStatus().EventPoint);

			UILoading.Instance.HideLoading();
			SoundController.Instance.PlayBGM(1004002u);

			if (!PlayerInfo.Instance.IsConfirmedTutorialFlag(Core.Game.Player.TutorialFlag.RaidBossFirstAccess))
			{
				var tutorialCanvas = Instantiate(Resources.Load<TutorialController>("Tutorial/TutorialCanvas"));
				tutorialCanvas.StartFlagTutorial(Core.Game.Player.TutorialFlag.RaidBossFirstAccess);
			}
		}

		void LoadEventData()
		{
			// Do runs on each response, and the empty Subscribe is what triggers the request.
			Event.HanbokoEvent.WebApiRequester.Index(eventNotice.EventID).Do(data =>
				 {
					 if (data.Error != null && data.Error.CannotShow)
					 {
						 endEventAlert.SetActive(true);
						 SoundController.Instance.PlayBGM(1004002u);
						 UILoading.Instance.HideLoading();
						 return;
					 }

					 Init(data);
					 hanbokoPastRecordsPanel.SetRecords(data.CurrentDay, data.MyForceActivities, data.OtherForceActivities);

					 eventChatController.Init(eventNotice.EventID, data);

					 BattleCharacterSelect.Instance.SetBoostCharacter(data.BoostCharacterIDs, data.TodayDailyBoostCharacterIDs);
					 isLoad = true;
				 }).Subscribe(_ => { });
		}

		void Init(Core.WebApi.Response.Event.HanbokoEvent.IndexResponse data)
		{
			// Unity's == null is also true for a destroyed object, so nothing is built once the
			// wrapper is gone.
			if (activeWrapper == null) return;

			// false sorts after true under OrderByDescending, so bosses that can be fought without
			// BP come first. Within each group, bosses the player has not yet damaged
			// (OwnPlayerDamage null) come first.
			var activeBossList = data.ActiveRaidBosses
				.OrderByDescending(a => a.CanBattleWithoutBP)
				.ThenByDescending(a => !a.OwnPlayerDamage.HasValue)
				.ToArray();
			playerRankingID = data.PlayerRankingID;
			guildRankingID = data.GuildRankingID;
			ownGuildName = data.Guild.Name;

			// Call order fixes detail order after the top panel: reward-unreceived bosses, then
			// sorted active ones; escaped bosses go to the other list.
			CreateBossPanel(data.RewardUnreceivedRaidBosses, true);
			CreateBossPanel(activeBossList, true);
			CreateBossPanel(data.EscapedRaidBosses, false);

			hanbokoTopTab.SetTab(eventNotice, data.IsFeverTime);
			hanbokoTopPanel.SetHanbokoTopPanel(data, eventNotice);

			// Only details with a HanbokoDetailPanel component get SetFever.
			if (data.IsFeverTime)
			{
				foreach (var detail in activeDetailList)
				{
					var panel = detail.GetComponent<HanbokoDetailPanel>();
					if (panel != null)
					{
						panel.SetFever();
					}
				}
			}
			
			InitScroller();
		}

		/// <summary>
		/// Clears all five wrappers and replaces the four lists, re-adds the top panel at index 0,
		/// then rebuilds everything from a fresh index request.
		/// </summary>
		void ReloadRaidBossData()
		{
			foreach (Transform child in activeDetailWrapper.transform)
			{
				Destroy(child.gameObject);
			}

			foreach (Transform child in escapedDetailWrapper.transform)
			{
				Destroy(child.gameObject);
			}

			foreach (Transform child in activeWrapper.transform)
			{
				Destroy(child.gameObject);
			}

			foreach (Transform child in defeatWrapper.transform)
			{
				Destroy(child.gameObject);
			}

			foreach (Transform child in escapedWrapper.transform)
			{
				Destroy(child.gameObject);
			}

			activePanelList = new List<BossListPanel>();
			defeatedPanelList = new List<BossListPanel>();
			activeDetailList = new List<GameObject>();
			escapedDetailList = new List<GameObject>();

			activeDetailList.Add(hanbokoTopPanel.gameObject);
			processing.SetActive(true);

			Event.HanbokoEvent.WebApiRequester.Index(eventNotice.EventID).Do(data =>
				 {
					 processing.SetActive(false);
					 Init(data);
				 }).Subscribe(_ => { });
		}

		void CreateBossPanel(Core.WebApi.Response.RaidBoss.RaidBoss[]bossList, bool isActive)
		{
			for (int i = 0, length = bossList.Length; i < length; i++)
			{
				var panel = Instantiate(bossPanelPref);
				var detail = Instantiate(bossDetailPref);
				var detailRectTransform = detail.GetComponent<RectTransform>();

				if (isActive)
				{
					// Defeated bosses get their list panel under defeatWrapper and are tracked so
					// OnGetReward can find them; their detail still joins activeDetailList.
					if (bossList[i].IsDefeated)
					{
						panel.transform.SetParent(defeatWrapper.transform);
						defeatedPanelList.Add(panel);
					}
					else
					{
						panel.transform.SetParent(activeWrapper.transform);
						activePanelList.Add(panel);
					}

					detail.transform.SetParent(activeDetailWrapper.transform);
					activeDetailList.Add(detail.gameObject);
				}
				else
				{
					// Escaped list panels are not tracked in any list, only their details are.
					panel.transform.SetParent(escapedWrapper.transform);
					detail.transform.SetParent(escapedDetailWrapper.transform);
					escapedDetailList.Add(detail.gameObject);
				}

				// Scale is reset after SetParent, and the zero offsets stretch the detail to fill
				// its wrapper.
				panel.transform.localScale = Vector2.one;
				detail.transform.localScale = Vector2.one;
				detailRectTransform.offsetMin = new Vector2(0.0f, 0.0f);
				detailRectTransform.offsetMax = new Vector2(0.0f, 0.0f);

				panel.SetPanel(bossList[i], isActive);
				detail.SetPanel(bossList[i], damageRatioMap, guildPointMap, isActive, eventNotice.EventID);
				SetPanelEvent(detail);
			}
		}

		/// <summary>
		/// The second argument to rewardDetailPanel.OpenPanel is 0 for the reward and damage-reward
		/// events, 1 for discover and 2 for guild point.
		/// </summary>
		void SetPanelEvent(BossDetailPanel detail)
		{
			detail.OnOpenReward.Subscribe(data =>
			{
				rewardDetailPanel.OpenPanel(data, 0);
			});

			detail.OnOpenDamageReward.Subscribe(data =>
			{
				rewardDetailPanel.OpenPanel(data, 0);
			});

			detail.OnOpenGuildPointReward.Subscribe(data =>
			{
				rewardDetailPanel.OpenPanel(data, 2);
			});

			detail.OnOpenDiscoverReward.Subscribe(data =>
			{
				rewardDetailPanel.OpenPanel(data, 1);
			});

			detail.OnOpenDetail.Subscribe(data =>
			{
				battleDetailPanel.OpenPanel(data);
			});

			detail.OnSelectBattle.Subscribe(data =>
			{
				raidBossID = data.GuildRaidBossId;
				useBP = data.UseBP;

				BattleCharacterSelect.Instance.OpenPanel(
					false,
					defaultCharacterIdList,
					null,
					null,
					null,
					data.TagFlags,
					(int)BattleCharacterSelect.Mode.HanbokoEvent);
				// The detail container is hidden 0.3 s after the selection panel opens and shown
				// again by the OnClosePanel handler.
				Observable.Timer(TimeSpan.FromSeconds(0.3f)).Subscribe(_ =>
				{
					bossDetailContainerList[currentTabIndex].SetActive(false);
				});
			});

			detail.OnRecoverBP.Subscribe(targetBP =>
			{
				bpRecoverByItemModal.Open(targetBP);
			});

			// Requests the reward, then moves matching defeated list panels under escapedWrapper.
			// The detail moves from the active list to the escaped list, scroller 0 loses a page
			// and scroller 1 gains one, and scroller 0 returns to page 0, the top panel.
			detail.OnGetReward.Subscribe(bossID =>
			{
				GetReward(bossID);
				foreach (var panel in defeatedPanelList.Where(panel => panel.GetBossID() == bossID))
				{
					panel.ChangeStateToReceived();
					panel.transform.SetParent(escapedWrapper.transform);
				}

				activeDetailList.Remove(detail.gameObject);
				escapedDetailList.Add(detail.gameObject);
				detail.transform.SetParent(escapedDetailWrapper.transform);

				scrollerList[0].ChangePanelNum(-1);
				scrollerList[1].ChangePanelNum(+1);
				scrollerList[0].MoveContent(0);
			});

			// Only list panels of bosses that are not defeated are searched for the combo icon.
			detail.OnEndCombo.Subscribe(bossID =>
			{
				foreach (var panel in activePanelList.Where(panel => panel.GetBossID() == bossID))
				{
					panel.HideComboIcon();
				}
			});
		}

		/// <summary>
		/// Walks i from 50 down to 0 and compares the coefficient at (i+1)/100 with that at i/100,
		/// storing only the ratios where it steps. For example, if the coefficient changes between
		/// 0.10 and 0.11, key 0.11 holds the value at 0.11. Key 0 is always stored.
		/// </summary>
		void SetDamageBonusRatio()
		{
			var calculator = new Core.Game.RaidBoss.RaidBossRewardCalculator();
			for (var i = 50; i > -1; i--)
			{
				var higher = calculator.GetEventPointCoefficient((i + 1) / 100f);
				var lower = calculator.GetEventPointCoefficient(i / 100f);

				if (higher != lower)
				{
					damageRatioMap[(i + 1) / 100f] = higher;
				}
			}

			damageRatioMap[0.0f] = calculator.GetEventPointCoefficient(0);
		}

		/// <summary>
		/// Dictionary.Add throws on an existing key, so this runs once, from Start.
		/// </summary>
		void SetGuildPointMap()
		{
			var map = Core.Game.Event.HanbokoEvent.Constant.MIN_RAID_BOSS_BATTLE_PLAYER_NUM_TO_EVENT_COOPERATION_POIN_MAP;
			foreach (var pair in map)
			{
				guildPointMap.Add(pair.Key, pair.Value);
			}
		}

		void InitScroller()
		{
			for (int i = 0, length = scrollerList.Length; i < length; i++)
			{
				// Copied per iteration so each OnScrollEnd handler keeps its own scroller index.
				var tabIndex = i;
				// Scroller 0 counts the top panel too, e.g. three active bosses give four pages.
				var panelCount = i != 0 ? escapedDetailList.Count : activeDetailList.Count;
				scrollerList[i].OnScrollEnd.Subscribe(index => ChangeDetail(tabIndex, index));
				scrollerList[i].Init(panelCount);
			}
		}

		void SwitchTab(int index)
		{
			currentTabIndex = index;

			// The button row is hidden only on tab 0 while the top panel is showing.
			if (currentTabIndex == 0 && activeScrollerIndex == 0)
			{
				btnWrapper.SetActive(false);
			}
			else
			{
				btnWrapper.SetActive(true);
			}

			for (int i = 0, length = tabList.Length; i < length; i++)
			{
				var isActive = index == i;
				containerList[i].SetActive(isActive);
				bossDetailContainerList[i].SetActive(isActive);
			}
		}

		void ChangeDetail(int tabIndex, int index)
		{
			// The list comes from the scroller that fired, but activeScrollerIndex and the button
			// row follow the tab that is currently selected.
			var detailList = tabIndex != 0 ? escapedDetailList : activeDetailList;

			if (currentTabIndex == 0)
			{
				activeScrollerIndex = index;
			}

			if (currentTabIndex == 0 && index == 0)
			{
				btnWrapper.SetActive(false);
			}
			else
			{
				btnWrapper.SetActive(true);
			}

			// Shows only the detail at index and hides the rest; an index past the end hides them
			// all.
			for (int i = 0, length = detailList.Count; i < length; i++)
			{
				if (i == index)
				{
					detailList[i].SetActive(true);
				}
				else
				{
					detailList[i].SetActive(false);
				}
			}
		}

		void OpenGuildRanking()
		{
			// The flag is set only on success, so a failed request leaves the next click to fetch
			// again.
			if (!isGetGuildRanking)
			{
				processing.SetActive(true);

				// ランキング
				Elsavio.Guild.WebApiRequester.GetRankingSummary(guildRankingID)
					.Do(rankData =>
					{
						isGetGuildRanking = true;
						processing.SetActive(false);
						guildRankingPanel.SetRanking(rankData, ownGuildName);
						guildRankingPanel.OpenRanking();
					}).Subscribe(__ => { });
			}
			else
			{
				guildRankingPanel.OpenRanking();
			}
		}

		void OpenPointRanking()
		{
			// Same caching as OpenGuildRanking, but the player requester is created as an
			// instance.
			if (!isGetPointRanking)
			{
				processing.SetActive(true);

				// ランキング
				var ira = new Elsavio.Player.WebApiRequester();
				ira.GetRankingSummary(playerRankingID)
					.Do(rankData =>
					{
						isGetPointRanking = true;
						processing.SetActive(false);
						pointRankingPanel.SetRanking(rankData, ownGuildName);
						pointRankingPanel.OpenRanking();
					}).Subscribe(__ => { });
			}
			else
			{
				pointRankingPanel.OpenRanking();
			}
		}

		void GetReward(uint id)
		{
			processing.SetActive(true);
			Event.HanbokoEvent.WebApiRequester.ReceiveRaidBossReward(eventNotice.EventID, id).Do(data =>
				 {
					 // Merges discovery rewards into the entry rewards by ID alone. A matching ID
					 // adds Num into the entry item; any other ID is appended. For example, entry
					 // {ID 5, Num 2} plus discovery {ID 5, Num 3} and {ID 7, Num 1} gives {5, 5}
					 // and {7, 1}.
					 var returnList = data.EntryRewards.ToList();

					 var getList = data.DiscoveryRewards;
					 foreach (var g in getList)
					 {
						 var isContains = false;

						 foreach (var r in returnList)
						 {
							 if (g.ID == r.ID)
							 {
								 isContains = true;
								 r.Num += g.Num;
							 }
						 }

						 if (!isContains)
						 {
							 returnList.Add(g);
						 }
					 }

					 foreach (var returnData in returnList)
					 {
						 // Only the first entry with Category 11 and ID 106 updates txtEventPoint,
						 // using its PossessingNum.
						 if (returnData.Category == 11 && returnData.ID == 106)
						 {
							 txtEventPoint.text = string.Format("{0:#,0}\r", returnData.PossessingNum);
							 break;
						 }
					 }

					 getRewardModal.OpenModal(returnList.ToArray());
					 processing.SetActive(false);
				 }).Subscribe(_ => { });
		}
	}
}
