/*
 * Shows a modal list of the full arena history. SetHistoryPanel creates one clickable piece per
 * entry, and each click opens that opponent's info panel. The panel fades in and out and reports
 * its open state to the back-button controller, so the device back key closes it only while it is
 * open.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Uween;
using Elsavio.Core.WebApi.Response.Arena;
using System;
using Elsavio.Core.Game.Battle;

namespace Elsavio.UI
{
	public class ArenaHistoryPanel : MonoBehaviour
	{
		[SerializeField]
		GameObject historyWrapper;
		[SerializeField]
		ArenaHistoryPiece arenaHistoryPiecePref;
		[SerializeField]
		BtnCommon btnCloseHistory;
		[SerializeField]
		BtnCommon btnCloseHistoryOverlay;
		[SerializeField]
		ArenaPlayerInfoPanel arenaPlayerInfoPanel;

		bool isOpen;

		void Start()
		{
			btnCloseHistory.OnEnableClick.Subscribe(_ => {
				CloseHistory();
			});
			btnCloseHistory.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001003);
			});
			btnCloseHistoryOverlay.OnEnableClick.Subscribe(_ => {
				CloseHistory();
			});
			btnCloseHistoryOverlay.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001003);
			});
			// Back-button events arrive even while the list is closed, so the isOpen check keeps
			// them from closing it again.
			BackButtonController.Instance.OnCloseModal.Subscribe( _ => {
				if(!isOpen)
					return;
				CloseHistory();
				SoundController.Instance.PlaySE(2001003);
			}).AddTo(this);
		}

		public void SetHistoryPanel(PlayerArenaHistory[] dataList)
		{
			for(int i = 0, imax = dataList.Length; i < imax; i++)
			{
				// Each call adds new pieces under the wrapper without removing the ones created
				// earlier.
				var history = Instantiate(arenaHistoryPiecePref);
				// Copied into a local on each pass, so each click handler opens its own opponent
				// rather than the last one.
				PlayerArena playerArenaData = dataList[i].OpponentPlayerArena;
				history.transform.SetParent(historyWrapper.transform);
				// The piece's scale is reset after parenting, since SetParent keeps world space by
				// default.
				history.transform.localScale = Vector3.one;
				if(i < imax - 1)
					history.SetHistory(dataList[i], dataList[i+1]);
				else
					history.SetHistory(dataList[i]);
				
				history.OnEnableClick.Subscribe(_ => {
					arenaPlayerInfoPanel.Open(playerArenaData);
				}).AddTo(history);
				history.OnPlaySE.Subscribe(_ => {
					SoundController.Instance.PlaySE(2001001);
				}).AddTo(history);
			}
		}

		public void OpenHistory()
		{
			isOpen = true;
			gameObject.SetActive(true);
			TweenA.Add(gameObject, 0.1f, 1f)
				.From(0f);
			BackButtonController.Instance.IsModalOpen(true);
		}

		public void CloseHistory()
		{
			// The open state and the modal flag are cleared only after the 0.1 s fade ends.
			TweenA.Add(gameObject, 0.1f, 0f)
				.Then(() => {
					isOpen = false;
					gameObject.SetActive(false);
					BackButtonController.Instance.IsModalOpen(false);
				});
		}
	}
}
