/*
 * Shows one department's arena event deck as character icons and a total score, which is the sum
 * of each deck character's computed Score. SetBattleDeck must run before the edit button is used,
 * because it stores the event ID and department data that the handlers read. Start wires the
 * button to open the shared character-selection panel, limited by the department's tag filter and
 * maximum size. It then listens for the chosen list and posts the new deck. On success it
 * refreshes icons and score, publishes the updated deck entry on OnSetDeck, and closes the panel.
 */
using System.Collections.Generic;
using System.Linq;
using Elsavio.Core.Game.Character;
using Elsavio.Core.WebApi.Response.Battle;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Elsavio.UI
{
	/// <summary>
	/// イベント編成メインページ
	/// </summary>
	public class EventArenaBattleDeck : MonoBehaviour
	{
#region SerializeFields
		[SerializeField]
		CharacterStatusIcon[]	battleCharacterList;
		[SerializeField]
		Text					txtTotalScore;
		[SerializeField]
		BtnCommon				btnBattleCharacterEdit;
#endregion
#region Fields
		/// <summary>
		/// Set by SetBattleDeck and sent with every ChangeDeck call.
		/// </summary>
		uint eventID;
		/// <summary>
		/// The IDs currently shown; they are handed to OpenPanel when editing starts.
		/// </summary>
		uint[]	battleCharacterIdList;
		/// <summary>
		/// Supplies the department key, tag flags and maximum character count. It stays null until
		/// SetBattleDeck runs.
		/// </summary>
		Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment currentDepartmentData;
#endregion
#region Delegates
		/// <summary>
		/// Emits true each time the edit panel is opened.
		/// </summary>
		public Subject<bool>			OnOpenEdit			= new Subject<bool>();
		/// <summary>
		/// Emits the server's deck entry for this department after a successful change.
		/// </summary>
		public Subject<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter> OnSetDeck = new Subject<Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter>();
#endregion
#region Behaviours
		void Start()
		{
			btnBattleCharacterEdit.OnEnableClick
				.Subscribe(_ =>
				{
					// A null or empty TagFlags string is passed on as a null tag set.
					var charaTags = !string.IsNullOrEmpty(currentDepartmentData.TagFlags) ? new CharacterTagSet(currentDepartmentData.TagFlags) : null;
					OnOpenEdit.OnNext(true);
					BattleCharacterSelect.Instance.OpenPanel(
						true,
						battleCharacterIdList,
						null,
						null,
						null,
						charaTags,
						currentDepartmentData.MaxCharacterNum);
				});

			btnBattleCharacterEdit.OnPlaySE
				.Subscribe(_ =>
				{
					SoundController.Instance.PlaySE(SEId.SE_2001001);
				});

			// This subscription is disposed together with this component through AddTo.
			BattleCharacterSelect.Instance.OnSetEventDeck
				.Subscribe(list => 
				{
					uint[] playerCharacterIDs = null;
					int totalScore = 0;
					// A null list sends no request and leaves the icons and score unchanged.
					if (list != null)
					{
						//配置キャラ情報の変更
						playerCharacterIDs = BattleCharacterSelect.Instance.GetPlayerCharacterId(list);
						var eventWebApiRequest = new Elsavio.Event.ArenaEvent.WebApiRequester();
						eventWebApiRequest.ChangeDeck(eventID, currentDepartmentData.Department, playerCharacterIDs)
							.Do(res =>
							{
								// デッキ編成を完了したときに受信する情報
								if (res.Error != null)
								{
									// On an error the panel stays open and the icons and score
									// are left as they were.
									if (res.Error.ExsitsSamaCahracterAnotherDeck)
									{
										BattleCharacterSelect.Instance.ShowSameCharacterInAnotherDeckAlert();
									}
								}
								else
								{
									// The score text is cleared first. If no returned deck matches
									// this department, it stays empty.
									txtTotalScore.text = string.Empty;
									SetBattleCharacterIcon(list);
									// The response holds decks for every department; only the
									// entry whose Department matches is scored and published.
									foreach (var deckData in res.ArenaEventPlayer.ArenaEventBattleCaharacter)
									{
										if (deckData.Department == currentDepartmentData.Department)
										{
											//デッキ情報からスコアを算出
											foreach (var chara in deckData.DeckCharacters)
											{
												var characterStatus = new Elsavio.Game.CharacterStatus(chara, GlobalContainer.MasterManager.CharacterMaster.Get(chara.CharacterID));
												// Each Score is cast to int before it is added.
												totalScore += (int)characterStatus.Score;
											}
											//記憶用のデッキデータを更新させる。
											OnSetDeck.OnNext(deckData);
											// "#,0" adds digit grouping, so 12345 shows as
											// "12,345" in a culture using commas, followed by a
											// carriage return.
											txtTotalScore.text = string.Format("{0:#,0}\r", totalScore);
										}
									}
									// Reached only on success, so on an error the panel stays
									// open.
									BattleCharacterSelect.Instance.ClosePanel(true);	
								}
							}).Subscribe(_ => {});
					}
				}).AddTo(this);
		}

		/// <summary>
		/// Sets the character status.
		/// </summary>
		/// <param name="characterStatus">Character status.</param>
		CharacterStatusIcon.CharacterData SetCharacterStatus(Elsavio.Game.CharacterStatus characterStatus)
		{
			// Copies only the display fields an icon needs out of a full CharacterStatus.
			var characterData = new CharacterStatusIcon.CharacterData();
			characterData.CharacterID		= characterStatus.CharacterID;
			characterData.Level				= characterStatus.Level;
			characterData.EvolutionLevel	= characterStatus.EvolutionLevel;
			characterData.PromotionLevel	= characterStatus.PromotionLevel;
			characterData.IsDeca			= characterStatus.TagSet.IsDeca;

			return characterData;
		}

		/// <summary>
		/// 選択されたキャラのアイコンを配置
		/// </summary>
		/// <param name="idList">Character ID list.</param>
		void SetBattleCharacterIcon(uint[] idList)
		{
			// BattleCharacterSelectから所持キャラを取得
			var allCharacterStatus = BattleCharacterSelect.Instance.GetCharacterStatusList();
			// Stored so that the next edit opens with this list.
			battleCharacterIdList = idList;
			// 編成キャラのアイコンを配置
			for (int i = 0, n = battleCharacterList.Length; i < n; i++)
			{
				// Slots beyond the ID count are hidden; for example, 3 IDs and 5 slots hide slots
				// 3 and 4. IDs beyond the slot count are ignored. An ID not found among owned
				// characters leaves its slot as it was.
				if (i < idList.Length)
				{
					// idListのIDからCharacterStatusを取得して、CharacterDataに反映
					foreach (var allChara in allCharacterStatus)
					{
						if (allChara.CharacterID == idList[i])
						{
							var charaData = SetCharacterStatus(allChara);
							battleCharacterList[i].SetInfo(charaData);
							battleCharacterList[i].gameObject.SetActive(true);
							break;
						}
					}
				}
				else
				{
					battleCharacterList[i].gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// イベント編成用デッキデータのセット
		/// </summary>
		public void SetBattleDeck(uint eID, Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventBattleCaharacter data, Elsavio.Core.WebApi.Response.Event.ArenaEvent.ArenaEventDepartment departmentData)
		{
			int totalScore = 0;
			var idList = new List<uint>();
			eventID = eID;
			currentDepartmentData = departmentData;

			// With no deck data the score shows 0, and the empty list passed below hides every
			// icon slot.
			if (data == null || data.DeckCharacters == null)
			{
				txtTotalScore.text = string.Format("{0:#,0}\r", totalScore);
			}
			else
			{
				// CharacterStatusの作成
				foreach (var chara in data.DeckCharacters)
				{
					// Null entries are skipped, so they neither add to the score nor take an icon
					// slot.
					if (chara != null)
					{
						var characterStatus = new Elsavio.Game.CharacterStatus(chara, GlobalContainer.MasterManager.CharacterMaster.Get(chara.CharacterID));
						totalScore += (int)characterStatus.Score;
						idList.Add(chara.CharacterID);
					}
				}
				txtTotalScore.text = string.Format("{0:#,0}\r", totalScore);
			}

			SetBattleCharacterIcon(idList.ToArray());
		}
#endregion
	}
}
