/*
 * Builds and shows a modal list of a player's arena event battle history. SetHistoryPanel clears
 * the wrapper and creates one EventArenaHistoryPiece per record, giving each piece the record that
 * follows it as well. It wires each piece's click to open the shared EventArenaPlayerInfoPanel for
 * that row's opponent. OpenHistory fades the panel in and reports a modal as open to
 * BackButtonController; CloseHistory fades it out first and only then clears isOpen, hides it and
 * reports the modal closed.
 */
using UnityEngine;
using UniRx;
using Elsavio.Core.WebApi.Response.Event.ArenaEvent;
using System;
using Elsavio.Core.Game.Battle;

namespace Elsavio.UI
{ 
	public class EventArenaHistoryPanel : MonoBehaviour
	{	
		[SerializeField] GameObject historyWrapper;
		[SerializeField] EventArenaHistoryPiece arenaHistoryPiecePref;
		[SerializeField] BtnCommon btnCloseHistory;
		[SerializeField] BtnCommon btnCloseHistoryOverlay;

		[SerializeField] EventArenaPlayerInfoPanel arenaPlayerInfoPanel;
		/// <summary>
		/// True from OpenHistory until the close tween finishes, so the shared back-button stream
		/// closes this panel only while it is showing.
		/// </summary>
		private bool isOpen;

		void Start(){
			btnCloseHistory.OnEnableClick.Subscribe( _ =>{
				CloseHistory();
			});
			btnCloseHistory.OnPlaySE.Subscribe( _ =>{
				SoundController.Instance.PlaySE(2001003);
			});
			btnCloseHistoryOverlay.OnEnableClick.Subscribe( _ =>{
				CloseHistory();
			});
			btnCloseHistoryOverlay.OnPlaySE.Subscribe( _ =>{
				SoundController.Instance.PlaySE(2001003);
			});

			// AddTo(this) ends this subscription together with the component.
			BackButtonController.Instance.OnCloseModal.Subscribe( _ => {
				if(!isOpen)return;
				CloseHistory();
				SoundController.Instance.PlaySE(2001003);
			}).AddTo(this);
		}

		public void SetHistoryPanel(ArenaEventPlayerHistory[] dataList, uint eventID, byte department){
			// Unity's Destroy is deferred to the end of the frame, so the old rows still exist
			// while the new ones are added.
			foreach ( Transform t in historyWrapper.transform ) {
				Destroy( t.gameObject );
			}

			var len = dataList.Length;
			for(int i = 0; i < len; i++){

				var history = Instantiate(arenaHistoryPiecePref);
				// Captured per iteration so each row's click opens its own opponent.
				var playerArenaData = dataList[i].OpponentArenaEventPlayer;
				history.transform.SetParent(historyWrapper.transform);
				history.transform.localScale = Vector3.one;
				// Only the last record has no following entry, so it falls back to the default
				// null prevData; with 3 records, indices 0 and 1 get a next record and index 2
				// does not.
				if(i < len - 1){
					history.SetHistory(department, dataList[i], dataList[i+1]);
				}else{
					history.SetHistory(department, dataList[i]);
				}

				// AddTo(history) disposes these subscriptions when the row is destroyed by a later
				// refresh.
				history.OnEnableClick
				.Subscribe(_ => {
					arenaPlayerInfoPanel.Open(playerArenaData.PlayerID, eventID, department);
					}).AddTo(history);

				history.OnPlaySE
				.Subscribe(_ => {
					SoundController.Instance.PlaySE(2001001);
					}).AddTo(history);
			}
		}

		public void OpenHistory(){
			isOpen = true;
			gameObject.SetActive(true);
			TweenA.Add(gameObject, 0.1f, 1f).From(0);

			BackButtonController.Instance.IsModalOpen(true);
		}

		public void CloseHistory(){
			TweenA.Add(gameObject, 0.1f, 0f).Then(() => {
				isOpen = false;
				gameObject.SetActive(false);
				BackButtonController.Instance.IsModalOpen(false);
			});
		}

	}
}
