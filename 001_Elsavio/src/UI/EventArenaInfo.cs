/*
 * Shows a modal with an opponent candidate's name, level and deck for one department, and reports
 * the fight choice through OnSelectBattle. OpenArenaInfo picks the department's battle data,
 * stores the candidate number in btnFight.id, fills the character icons, then fades in and reports
 * a modal as open. CloseArenaInfo fades out before hiding and clearing isOpen, and the back button
 * closes it only while isOpen is set.
 */
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Core.WebApi.Response.Event.ArenaEvent;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Elsavio.UI
{ 
	public class EventArenaInfo : MonoBehaviour
	{		
		[SerializeField] CharacterStatusIcon[] characterList;
		[SerializeField] Text txtBattlePlayerName;
		[SerializeField] Text txtBattlePlayerLevel;
		[SerializeField] BtnCommon overlay;

		[SerializeField] BtnCommon btnFight;
		/// <summary>
		/// Emits the int that btnFight's click delivers; OpenArenaInfo sets btnFight.id to the
		/// candidate number before the panel is shown.
		/// </summary>
		public Subject<int> OnSelectBattle = new Subject<int>();

		private bool isOpen;

		void Start(){
			btnFight.OnEnableClick
			.Subscribe( id => {
				OnSelectBattle.OnNext(id);
			});
			btnFight.OnPlaySE
			.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001005);
			});	

			overlay.OnEnableClick
			.Subscribe( _ => {
				CloseArenaInfo();
			});
			overlay.OnPlaySE
			.Subscribe(_ => {
				SoundController.Instance.PlaySE(2001003);
			});	

			BackButtonController.Instance.OnCloseModal.Subscribe( _ => {
				if(!isOpen)return;
				CloseArenaInfo();
				SoundController.Instance.PlaySE(2001003);
			}).AddTo(this);
		}

		/// <summary>
		/// Copies only ID, level, evolution and promotion into icon data.
		/// </summary>
		private CharacterStatusIcon.CharacterData SetCharacterStatus(BattleCharacter characterStatus){

			var data = new CharacterStatusIcon.CharacterData();
			data.CharacterID = characterStatus.CharacterID;
			data.Level = characterStatus.Level;
			data.EvolutionLevel = characterStatus.EvolutionLevel;
			data.PromotionLevel = characterStatus.PromotionLevel;

			return data;

		}

		public void OpenArenaInfo(ArenaEventPlayer data, byte department){

			var battleData = new ArenaEventBattleCaharacter();
			// The last entry matching the department wins; with no match the freshly constructed
			// default is used.
			foreach(var bd in data.ArenaEventBattleCaharacter){
				if(bd.Department == department)
					battleData = bd;
			}

			var len = battleData.DeckCharacters.Length;
			
			btnFight.id = (int)data.OpponentCandidateNo;

			txtBattlePlayerName.text 	= data.Name;
			txtBattlePlayerLevel.text 	= data.Level + "";
			{
				// Icons beyond the deck size are hidden; with 5 icons and 3 deck characters, icons
				// 0 to 2 are filled and 3 and 4 are hidden.
				for(int i = 0, count = characterList.Length; i < count; i++){
					if(i < len){
						var characterData = SetCharacterStatus(battleData.DeckCharacters[i]);
						characterList[i].SetInfo(characterData);
						characterList[i].gameObject.SetActive(true);
					}else{
						characterList[i].gameObject.SetActive(false);
					}
				}

				isOpen = true;

				gameObject.SetActive(true);
				TweenA.Add(gameObject, 0.1f, 1.0f).From(0);

				BackButtonController.Instance.IsModalOpen(true);
			}
		}
		
		/// <summary>
		/// State is reset only inside Then, so isOpen stays true during the 0.1 second fade.
		/// </summary>
		public void CloseArenaInfo()
		{
			TweenA.Add(gameObject, 0.1f, 0f)
			.Then(() => {
				isOpen = false;
				gameObject.SetActive(false);
				BackButtonController.Instance.IsModalOpen(false);
			});
		}
	}
}
