/*
 * Fetches another player's arena event status from the web API and shows it as a child modal. It
 * shows the avatar icon, name, level, department rank, total deck score and deck icons. Open shows
 * the processing indicator, and when the response arrives it hides the indicator, fills the panel,
 * fades in and reports a child modal through IsModalChildOpen. It listens on OnCloseModalChild
 * rather than OnCloseModal, so the back button can close it apart from the panels that use the
 * modal channel. Close fades out before hiding and clearing isOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.WebApi.Response.Event.ArenaEvent;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Event.ArenaEvent;
using System;
using Elsavio.Game;
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.Core.Game.Character;

namespace Elsavio.UI
{
    public class EventArenaPlayerInfoPanel : MonoBehaviour
	{

		[SerializeField] Image imgPlayerIcon;
		[SerializeField] Text txtPlayerName;
		[SerializeField] Text txtPlayerLevel;
		[SerializeField] Text txtRanking;
		[SerializeField] Text txtHighestRanking;
		[SerializeField] Text txtTotalScore;
		[SerializeField] CharacterStatusIcon[] characterIconList;
		[SerializeField] BtnCommon btnClose;
		[SerializeField] BtnCommon btnCloseOverlay;
		[SerializeField] GameObject processing;

		private bool isOpen;

		void Start(){
			btnClose.OnEnableClick.Subscribe( _ => {
				Close();
			});
			btnClose.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001003);
			});
			btnCloseOverlay.OnEnableClick.Subscribe( _ => {
				Close();
			});
			btnCloseOverlay.OnPlaySE.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001003);
			});
			
			BackButtonController.Instance.OnCloseModalChild.Subscribe( _ => {
				if(!isOpen)return;
				Close();
				SoundController.Instance.PlaySE(2001003);
			}).AddTo(this);
		}

		/// <summary>
		/// Selects the department's battle characters and rank, with the last match winning in each
		/// loop, then fills the texts and icons.
		/// </summary>
		private void SetPlayerInfo(ArenaEventPlayer playerData, byte department){
			var battleData = new ArenaEventBattleCaharacter();
			var score = 0;
			uint rank = 0;

			foreach(var b in playerData.ArenaEventBattleCaharacter){
				if(b.Department == department){
					battleData = b;
				}
			}

			foreach(var r in playerData.ArenaEventRanks){
				if(r.Department == department){
					rank = r.Rank;
				}
			}

			imgPlayerIcon.sprite 		= GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(playerData.AvatarCharacterID, "thumb_1");
			txtPlayerName.text 			= playerData.Name;
			txtPlayerLevel.text 		= playerData.Level + "";
			// A rank of 0, which is also the value when no department matches, is shown as "-".
			txtRanking.text 			= rank != 0 ? rank + "" : "-";

			Elsavio.Game.CharacterStatus characterStatus;
			foreach(var s in battleData.DeckCharacters){
				// Builds a CharacterStatus from each deck entry and its master record and adds up
				// their Score values as ints.
				characterStatus = new Elsavio.Game.CharacterStatus(s, GlobalContainer.MasterManager.CharacterMaster.Get(s.CharacterID));
				score += (int)characterStatus.Score;
			}
			// Groups thousands by the current culture, e.g. 12345 becomes "12,345" with a comma
			// separator, followed by a carriage return.
			txtTotalScore.text			= string.Format("{0:#,0}\r", score);

			{
				{
					for(int i = 0, count = characterIconList.Length; i < count; i++){
						if(i < battleData.DeckCharacters.Length){
							var characterData = new CharacterStatusIcon.CharacterData();
							var s = battleData.DeckCharacters[i];
							var m = GlobalContainer.MasterManager.CharacterMaster.Get(s.CharacterID);
							// The master record's tag flags decide IsDeca, which EventArenaInfo's
							// icon data never sets.
							var tags = new CharacterTagSet(m.TagFlags);
							characterData.CharacterID = s.CharacterID;
							characterData.Level = s.Level;
							characterData.EvolutionLevel = s.EvolutionLevel;
							characterData.PromotionLevel = s.PromotionLevel;
							characterData.IsDeca = tags.IsDeca;
							characterIconList[i].SetInfo(characterData);
							characterIconList[i].gameObject.SetActive(true);
						}else{
							characterIconList[i].gameObject.SetActive(false);
						}
					}
				}
			}
		}

		public void Open(uint playerID, uint eventID, byte department){

			processing.SetActive(true);
			// Do only runs while the stream is subscribed, so the empty Subscribe is what makes
			// the callback run.
			Elsavio.Event.ArenaEvent.WebApiRequester.GetOtherArenaEventStatus(eventID, playerID)
			.Do((res) => {
				processing.SetActive(false);
				// The flag is set only after the response, so the back button does nothing while
				// the request is pending.
				isOpen = true;	
				SetPlayerInfo(res.ArenaEventPlayer, department);		

				gameObject.SetActive(true);
				TweenA.Add(gameObject, 0.1f, 1.0f).From(0);
				BackButtonController.Instance.IsModalChildOpen(true);
			})
			.Subscribe((_) =>{});
		}
		
		public void Close()
		{
			TweenA.Add(gameObject, 0.1f, 0f)
			.Then(() => {
				isOpen = false;
				gameObject.SetActive(false);
				BackButtonController.Instance.IsModalChildOpen(false);
			});
		}
	}
}
