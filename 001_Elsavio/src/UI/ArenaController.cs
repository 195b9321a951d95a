/*
 * Runs the arena screen. Start wires up the buttons, modals and character-select events, then
 * starts a coroutine. The coroutine waits for player and character data, then requests the
 * player's own arena record and history, the opponent candidates and the VIP bonus table. Each
 * request fills its UI in a callback and sets isLoad or isLoadOtherPlayer, and the coroutine polls
 * both flags before it hides the loading screen. Choosing an opponent stores its ID in playerID,
 * which the battle-start handler later reads, so a selection must come before a start. A
 * one-second timer counts the cool time down to ReopenedAt.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.Game.Player;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Arena;
using Elsavio.Core.Game.Suggestion;
using Elsavio.Repositories;
using Elsavio.BattleScene.Bridge;

namespace Elsavio.UI
{
	public class ArenaController : MonoBehaviour
	{
		[SerializeField]
		ArenaBattleDeck arenaBattleDeck;
		[SerializeField]
		ArenaPanel[] arenaPanelList;
		[SerializeField]
		Text txtRank;
		[SerializeField]
		Text txtRemainNum;
		[SerializeField]
		Text txtMaxNum;
		[SerializeField]
		Text txtArenaPoint;
		[SerializeField]
		BtnCommon btnChangeBattlePlayer;
		[SerializeField]
		BtnCommon btnToShop;
		[SerializeField]
		AlertModal shopNotOpenAlert;
		[SerializeField]
		GameObject processing;
		[SerializeField]
		GameObject coolTimePanel;
		[SerializeField]
		Text txtCoolTime;
		[SerializeField]
		BtnCommon btnRecoverCoolTime;
		[SerializeField]
		CoolTimeRecoverModal coolTimeRecoverModal;
		[SerializeField]
		ArenaPlayCountResetModal arenaPlayCountResetModal;
		[SerializeField]
		ArenaInfo arenaInfo;
		[SerializeField]
		BtnCommon btnMoreHistroy;
		[SerializeField]
		ArenaHistoryPiece[] arenaHistoryPieceList;
		[SerializeField]
		ArenaHistoryPanel arenaHistoryPanel;
		[SerializeField]
		BtnCommon btnRanking;
		[SerializeField]
		BtnCommon btnVipBonus;
		[SerializeField]
		Text txtMedalBonus;
		[SerializeField]
		ArenaRankingPanel arenaRankingPanel;

		/// <summary>
		/// Set only after both the own-record request and the history request have returned,
		/// because the history call is nested inside the record call.
		/// </summary>
		bool isLoad;
		bool isLoadOtherPlayer;
		/// <summary>
		/// Opponent chosen in the info panel and read when the character select starts the battle.
		/// </summary>
		uint playerID;
		/// <summary>
		/// Interval subscription for the cool-time countdown. It also disposes itself once the
		/// deadline has passed.
		/// </summary>
		IDisposable timer;
		double currentTime;
		uint coolTimeAt;
		uint coolTimeRecoverNum;
		uint resetNum;
		/// <summary>
		/// True once five battles are used up. While set, clicking an opponent panel opens the
		/// reset modal instead of the opponent info.
		/// </summary>
		bool isLimitPlayCount;
		/// <summary>
		/// Caches the ranking after the first successful fetch, so later clicks reopen the panel
		/// without another request.
		/// </summary>
		bool isGetRanking;
		bool is10Win;
		/// <summary>
		/// Indexed by the panel index that ArenaPanel.OnEnableClick emits, so it must line up with
		/// arenaPanelList.
		/// </summary>
		PlayerArena[] battlePlayerDataList;

		void Start()
		{
			var defaultCharacterIdList = BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultArenaBattleCharacter");

			foreach(ArenaPanel ap in arenaPanelList)
			{
				ap.OnEnableClick.Subscribe(index => {
					// The panel click reaches here before the opponent list is known to be loaded.
					// battlePlayerDataList is only filled by LoadBattlePlayerInfo.
					if(isLimitPlayCount)
						arenaPlayCountResetModal.Open((ushort)resetNum);
					else
						arenaInfo.OpenArenaInfo(battlePlayerDataList[index]);
				});
				ap.OnPlaySE.Subscribe(_ => {
					SoundController.Instance.PlaySE(2001001);
				});
			}

			btnMoreHistroy.OnEnableClick.Subscribe(_ => {
				arenaHistoryPanel.OpenHistory();
			});
			btnMoreHistroy.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});
			arenaBattleDeck.OnOpenEdit.Subscribe(_ => {
				HideArenaPanelList();
			});
			arenaInfo.OnSelectBattle.Subscribe(id => {
				playerID = (uint)id;
				HideArenaPanelList();
				// Panels are hidden after a 0.4 s delay, while the character select opens right
				// away.
				BattleCharacterSelect.Instance.OpenPanel(false, defaultCharacterIdList, null, null, null, null, 5);
			});

			btnChangeBattlePlayer.OnEnableClick.Subscribe(_ => {
				// The overlay stays up until LoadBattlePlayerInfo's callback turns it off.
				processing.SetActive(true);
				LoadBattlePlayerInfo();
			});
			btnChangeBattlePlayer.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});
			btnRecoverCoolTime.OnEnableClick.Subscribe(_ => {
				coolTimeRecoverModal.Open((ushort)coolTimeRecoverNum, txtCoolTime.text);
			});
			btnRecoverCoolTime.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});
			btnToShop.OnEnableClick.Subscribe(_ => {
				// The shop opens only once the tutorial has reached MainFlowStart. The sound
				// handler below applies the same test to choose its effect.
				if((int)PlayerInfo.Instance.GetTutorialStep() >= (int)TutorialStep.MainFlowStart)
				{
					UILoading.Instance.LoadScene("Shop");
				}
				else
				{
					shopNotOpenAlert.OnOpen();
				}
			});
			btnToShop.OnPlaySE.Subscribe(_ => {
				if((int)PlayerInfo.Instance.GetTutorialStep() >= (int)TutorialStep.MainFlowStart)
				{
					SoundController.Instance.PlaySE(2001005);
				}
				else
				{
					SoundController.Instance.PlaySE(2001001);
				}
			});
			btnVipBonus.OnEnableClick.Subscribe(_ => {
				PlayerInfo.Instance.OpenVipTable(2);
			});
			btnVipBonus.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});
			btnRanking.OnEnableClick.Subscribe(_ => {
				// The overlay shows only on the first fetch. Later clicks reuse the data already
				// set on the panel.
				if(!isGetRanking)
				{
					processing.SetActive(true);
					GlobalContainer.RepositoryManager.PlayerArenaRepository.GetRanking()
					.Do(rankingData => {
						isGetRanking = true;
						processing.SetActive(false);
						arenaRankingPanel.SetRanking(rankingData);
						arenaRankingPanel.OpenRanking();
					})
					.Subscribe(__ => {
					});
				}
				else
					arenaRankingPanel.OpenRanking();
			});
			btnRanking.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001001);
			});

			coolTimeRecoverModal.OnRecoverCoolTime.Subscribe(_ => {
				coolTimePanel.SetActive(false);
			});
			arenaPlayCountResetModal.OnResetPlayCount.Subscribe(_ => {
				// Copies the maximum count text, so the display reads 5 remaining again.
				txtRemainNum.text = txtMaxNum.text;
				isLimitPlayCount = false;
			});

			BattleCharacterSelect.Instance.OnStartBattle.Subscribe(data => {
				BattleCharacterSelect.Instance.SaveDefaultCharacter("DefaultArenaBattleCharacter", data.playerCharacterIDs);
				Transition.TransitToArenaBattle(playerID, data.playerCharacterIDs, data.mercenaryID);
				GlobalContainer.GooglePlayGameServiceManager.CompleteAchievementArena();
			}).AddTo(this);
			BattleCharacterSelect.Instance.OnClosePanel.Subscribe(data => {
				// Waits one frame before showing the panels again.
				Observable.TimerFrame(1).Subscribe(_ => { foreach(ArenaPanel ap in arenaPanelList) ap.ShowPanel(); });
			}).AddTo(this);

			// The character list is reloaded unless the player came back from a battle.
			if(UILoading.Instance.GetPreviousHistory() != "BattleScene")
			{
				BattleCharacterSelect.Instance.ReloadCharacterList();
			}

			BackButtonController.Instance.OnBack.Subscribe(_ => {
				UILoading.Instance.LoadScene("Main");
				SoundController.Instance.PlaySE(2001003);
			}).AddTo(this);

			StartCoroutine(OnLoading());
		}

		IEnumerator OnLoading()
		{
			// Both singletons must finish loading before any arena request is sent.
			while(!PlayerInfo.Instance.isLoad || !BattleCharacterSelect.Instance.isLoad)
			{
				yield return new WaitForEndOfFrame();
			}

			LoadMyInfo();
			LoadBattlePlayerInfo();
			SetVipBonusInfo();
			// Loading stays on screen until the own-record callback and the opponent callback have
			// both run. If either request never returns, the loading screen is never hidden.
			while(!isLoad || !isLoadOtherPlayer)
			{
				yield return new WaitForEndOfFrame();
			}

			UILoading.Instance.HideLoading();
			SoundController.Instance.PlayBGM(1004009);

			while(!PlayerInfo.Instance.isLoad)
			{
				yield return new WaitForEndOfFrame();
			}
			// Groups thousands, for example 12345 becomes "12,345" with the current culture's
			// separator.
			txtArenaPoint.text = string.Format( "{0:#,0}\r", PlayerInfo.Instance.GetPlayerStatus().ArenaPoint);

			// The ten-win suggestion is requested only when the first-access tutorial has already
			// been confirmed, and only the first unconfirmed suggestion is shown.
			if(!PlayerInfo.Instance.IsConfirmedTutorialFlag(TutorialFlag.ArenaFirstAccess))
			{
				var tutorialCanvas = Instantiate( Resources.Load<TutorialController>("Tutorial/TutorialCanvas") );
				tutorialCanvas.StartFlagTutorial(TutorialFlag.ArenaFirstAccess);
			}
			else if(is10Win)
			{
				Elsavio.Suggestion.WebApiRequester.GetSuggestions(SuggestionTrigger.ArenaWin10)
				.Do(res=> {
					if(res.UnconfirmedSuggestions.Length > 0)
					{
						var modal = Instantiate(Resources.Load<ReviewModal>("UI/ReviewModal"));
						modal.OpenModal(res.UnconfirmedSuggestions[0], SuggestionTrigger.ArenaWin10);
					}
				})
				.Subscribe(_ => {});
			}
		}

		void HideArenaPanelList()
		{
			Observable.Timer(TimeSpan.FromSeconds(0.4f)).Subscribe( _ => {
				foreach(ArenaPanel ap in arenaPanelList)
				{
					ap.HidePanel();
				}
			});
		}

		void LoadMyInfo()
		{
			RepositoryManager gcrm = GlobalContainer.RepositoryManager;
			// The history is fetched inside the record callback, so both results are at hand when
			// the UI and the deck are filled.
			gcrm.PlayerArenaRepository.Get()
			.Do(arenaData => {
				gcrm.PlayerArenaRepository.GetHistory()
				.Do(historyData => {
					SetMyInfo(arenaData.PlayerArena);
					SetHistory(historyData.PlayerArenaHistoryResponse);
					arenaBattleDeck.SetBattleDeck(arenaData.PlayerArena);
					isLoad = true;
				})
				.Subscribe( _ => {});
			})
			.Subscribe( _ => {});
		}

		void LoadBattlePlayerInfo()
		{
			GlobalContainer.RepositoryManager.PlayerArenaRepository.GetRandomPlayers()
			.Do(dataList => {
				battlePlayerDataList = dataList.OpponentCandidates;
				// Fills one panel for each candidate and hides the rest. For example, three panels
				// with two candidates hide the third.
				for(int i = 0, max = arenaPanelList.Length; i < max; i++)
				{
					if(i < dataList.OpponentCandidates.Length)
						arenaPanelList[i].SetInfo(dataList.OpponentCandidates[i]);
					else
						arenaPanelList[i].HidePanel();
				}
				processing.SetActive(false);
				// Also serves as the first-load signal that OnLoading waits for. Later calls from
				// the change button simply set it again.
				isLoadOtherPlayer = true;
			})
			.Subscribe(_ => {});
		}

		void SetMyInfo(PlayerArena data)
		{
			txtRank.text = data.Rank.ToString();
			txtMaxNum.text = 5.ToString();
			// Remaining count comes from the fixed limit of 5. For example, BattleNum 3 shows "2".
			txtRemainNum.text = (5 - data.BattleNum).ToString();
			coolTimeRecoverNum = data.CoolTimeResetNum;
			resetNum = data.BattleNumResetNum;
			currentTime = GlobalContainer.TimeHandler.UnixTime;
			if(data.BattleNum >= 5)
			{
				isLimitPlayCount = true;
			}
			// A cool time is active only while ReopenedAt is still in the future. Drawing before
			// the timer starts fills the text right away, since the interval's first tick comes a
			// second later.
			if(data.ReopenedAt - currentTime > 0)
			{
				coolTimeAt = (uint)data.ReopenedAt;
				DrawCoolTime();
				StartCoolDownTimer();
				coolTimePanel.SetActive(true);
			}
			// Only exactly ten offense wins triggers the suggestion check in OnLoading.
			if(data.OffenseWinNum == 10)
			{
				is10Win = true;
			}
		}

		void SetHistory(PlayerArenaHistory[] dataList)
		{
			if(dataList == null)
				return;

			// The top two history slots each receive the entry that follows them as prevData, so
			// the rank change can be computed. The last entry gets none and shows 0.
			if(dataList.Length > 0)
			{
				if(dataList.Length > 1)
					arenaHistoryPieceList[0].SetHistory(dataList[0], dataList[1]);
				else
					arenaHistoryPieceList[0].SetHistory(dataList[0]);
				
				arenaHistoryPieceList[0].gameObject.SetActive(true);
			}
			if(dataList.Length > 1)
			{
				if(dataList.Length > 2)
					arenaHistoryPieceList[1].SetHistory(dataList[1], dataList[2]);
				else
					arenaHistoryPieceList[1].SetHistory(dataList[1]);
				
				arenaHistoryPieceList[1].gameObject.SetActive(true);
			}

			arenaHistoryPanel.SetHistoryPanel(dataList);
		}

		void StartCoolDownTimer()
		{
			timer = Observable.Interval(TimeSpan.FromSeconds(1f)).Subscribe( l => {
				currentTime = GlobalContainer.TimeHandler.UnixTime;
				// The difference is computed in double, so it can go below zero. Once it does, the
				// timer stops itself and hides the panel.
				if(coolTimeAt - currentTime < 0)
				{
					timer.Dispose();
					coolTimePanel.SetActive(false);
					return;
				}
				DrawCoolTime();
			}).AddTo(this);
		}

		void DrawCoolTime()
		{
			// For example, 125.4 s left gives minute 2 and second 5, shown as "02:05".
			int minute = (int)((coolTimeAt - currentTime) / 60);
			int second = (int)((coolTimeAt - currentTime) % 60);
			string minuteText = minute >= 10 ? minute.ToString() : "0" + minute;
			string secondText = second >= 10 ? second.ToString() : "0" + second;
			txtCoolTime.text = minuteText + ":" + secondText;
		}

		void SetVipBonusInfo()
		{
			new Elsavio.Player.VipLevel.Bonus.WebAPIRequester().MasterData()
			.Do(vipBonusData => {
				// Unity's overloaded equality also treats a destroyed Text as null, so a reply
				// that arrives after teardown is ignored.
				if(txtMedalBonus == null)
					return;
				
				// The bonus table is indexed by VIP level, and the fraction is shown as a
				// percentage, so 0.1 becomes "10".
				txtMedalBonus.text = (vipBonusData[(int)PlayerInfo.Instance.GetPlayerStatus().VipLevel].ArenaPointBonus * 100).ToString();
			})
			.Subscribe(_ => {});
		}
	}
}
