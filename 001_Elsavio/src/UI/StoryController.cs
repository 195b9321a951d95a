/*
 * Runs the story screen's selection flow. It waits for player info, fetches the chapter list from
 * the web API and turns each chapter and episode into ChapterData and EpisodeData, then builds
 * panels in StorySelect. Picking an episode fetches that episode's stages for one world when they
 * are not yet cached and opens StoryMap. Picking a stage writes the selection into UILoading
 * queries and shows StoryStageInfo, whose character-edit step opens BattleCharacterSelect;
 * starting a battle saves the party and the story-skip flag and then transits. When the
 * SelectedChapter query is set, loading reopens that episode's map directly instead of stopping at
 * chapter selection.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UniRx;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Core.WebApi.Response.Gacha;
using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Core.WebApi.Response.Player;
using Elsavio.Core.WebApi.Response.Story;
using Elsavio.Core.Game.Item;
using Elsavio.Core.Game.Story;
using Elsavio.Core.Game.GameContent;
using Elsavio.Core.Game.Character;
using Elsavio.Story;
using Elsavio.Possession;
using Elsavio.Localization;
using Elsavio.BattleScene.Bridge;
using Elsavio.Cache;

namespace Elsavio.UI
{
    public class StoryController : MonoBehaviour
    {
        /// <summary>
        /// View model for one chapter, built by ArrangeChapterData. SelectedEpisodeIndex and
        /// SelectedStageID are written later by CreateStoryMap.
        /// </summary>
        public class ChapterData
        {
            public string Name;
            public string Description;
            public uint ID;
            /// <summary>
            /// Position of the chapter in the server's chapter array, which is also its position in
            /// chapterDataList.
            /// </summary>
            public int Index;
            public bool IsOpenNormal;
            /// <summary>
            /// Stays false unless the back-story content is unlocked for the player (see
            /// isOpenElite).
            /// </summary>
            public bool IsOpenElite;
            public bool IsClearNormal;
            public bool IsClearElite;
            public ushort NecessaryPlayerLevel;
            public int SelectedEpisodeIndex;
            public uint FixedBattleID;
            public uint SelectedStageID;
            public uint NormalAchievementRate;
            public uint EliteAchievementRate;
            public EpisodeData[] EpisodeDataList;
        }
		
        /// <summary>
        /// View model for one episode. The two stage arrays stay null until LoadEpisode fetches
        /// that world, and CreateStoryMap checks for that null to decide whether a request is
        /// needed.
        /// </summary>
        public class EpisodeData
        {
            public uint ID;
            /// <summary>
            /// Zero-based, taken as the server's No minus one; TotalNo keeps the raw No.
            /// </summary>
            public int Index;
            public int TotalNo;
            public string Name;

            public bool IsOpenNormal;
            public bool IsOpenElite;
            public bool IsClearNormal;
            public bool IsClearElite;
            public uint NormalAchievement;
            public uint EliteAchievement;
            public uint NormalMaxAchievement;
            public uint EliteMaxAchievement;
            public uint[] previousEpisodeIDList;
            public uint[] NextEpisodeIDList;
            public uint[] NecessaryCharacterIDList;
            /// <summary>
            /// The normal count includes only BossStage entries, while the elite count includes
            /// every back-story stage.
            /// </summary>
            public int NormalMainStageLength;
            public int EliteMainStageLength;
            public StoryStageInfo.StageData[] NormalStageDataList;
            public StoryStageInfo.StageData[] EliteStageDataList;
            public uint GameStoryID;
            public bool IsConfirmNormalStory;
            public bool IsConfirmEliteStory;
        }
		
		[SerializeField]
		StorySelect storySelect;
		
		[SerializeField]
		StoryMap storyMap;
		
		[SerializeField]
		StoryStageInfo stageInfoModal;
		
		[SerializeField]
		GameObject processing;
		
		/// <summary>
		/// Becomes true once the screen has something to show: at once when no chapter is
		/// preselected, otherwise after CreateStoryMap's first episode load. OnLoading waits on it
		/// before hiding the loading screen.
		/// </summary>
		bool isLoad = false;
		/// <summary>
		/// Computed in SetStageData before any ArrangeChapterData call, because that method reads
		/// it.
		/// </summary>
		bool isOpenElite;
		List<ChapterData> chapterDataList = new List<ChapterData>();
		
		uint[] defaultCharacterIdList;
		
        int selectedChapterIndex;
        int selectedEpisodeIndex;
        /// <summary>
        /// Set by LoadEpisode, then copied into the chapter's SelectedStageID so the map can focus
        /// on that stage.
        /// </summary>
        uint selectedStageID;

		/// <summary>
		/// The stage last chosen on the map. The character-edit and battle-start handlers read its
		/// Type and EpisodeID, so a stage must be chosen before either handler runs.
		/// </summary>
		StoryStageInfo.StageData selectedStageData;
		
		/// <summary>
		/// Holds the per-player story-skip choice, stored in LocalStorage under
		/// STORY_SKIP_KEY_NAME.
		/// </summary>
		class StorySkipCache
		{
			public bool IsStorySkip { get; set; }
		}
		private const string STORY_SKIP_KEY_NAME = "StoryScene_StorySkip";
		/// <summary>
		/// Filled by _loadStorySkipFlag at the top of Start, so it is non-null before any handler
		/// reads it.
		/// </summary>
		StorySkipCache _storySkipChache = null;
		
        /// <summary>
        /// Wires every UI event first and only then starts OnLoading. Only the
        /// BattleCharacterSelect and back-button subscriptions are tied to this object's lifetime.
        /// </summary>
        private void Start()
        {
			_loadStorySkipFlag();
			
			// Switching episodes inside the map fetches the stages of the currently selected
			// chapter and then rebuilds the map at that index. The second argument to
			// InitEpisodeMap is true for the normal world and false for the back story.
			storyMap.OnLoadNormalEpisode
			        .Subscribe((int index) => {
						LoadEpisode(selectedChapterIndex, chapterDataList[selectedChapterIndex].EpisodeDataList[index], StoryCategory.NormalStory)
							.Subscribe((EpisodeData data) => {
								storyMap.InitEpisodeMap(index, true, true);
							});
			        });
			
			storyMap.OnLoadEliteEpisode
			        .Subscribe((int index) => {
						LoadEpisode(selectedChapterIndex, chapterDataList[selectedChapterIndex].EpisodeDataList[index], StoryCategory.BackStory)
							.Subscribe((EpisodeData data) => {
								storyMap.InitEpisodeMap(index, false, true);
							});
			        });
			
			storyMap.OnCloseMap
			        .Subscribe((uint episodeID) => {
				storySelect.OpenStorySelect(episodeID);
			});
			
			// The query is written first, so the selection survives a scene change. The stage is
			// then remembered for the battle handlers, and the modal is shown in its plain mode.
			storyMap.OnSelectStage
			        .Subscribe((StoryStageInfo.StageData stageData) => {
				SetStoryQuery(stageData);
				selectedStageData = stageData;
				stageInfoModal.SetStageInfo(stageData, false);
			});
			
			// Same as choosing a stage, but the modal opens with the return flag set, and
			// OnEditCharacter is fired at once to go straight to character selection.
			storyMap.OnReturnOpen
			        .Subscribe((StoryStageInfo.StageData stageData) => {
				SetStoryQuery(stageData);
				selectedStageData = stageData;
				stageInfoModal.SetStageInfo(stageData, true);
				stageInfoModal.OnEditCharacter.OnNext(0);
			});
			
			storyMap.OnSwitchWorld
			        .Subscribe((bool isNormal) => {
				storySelect.SwitchWorld(isNormal);
			});
			
			// The dictionary uses IsNormal == 0 for the normal world. Chapter is an index into
			// chapterDataList. The stage ID is reset so that LoadEpisode chooses it again.
			storySelect.OnSelectStory
					.Subscribe((Dictionary<string, int> data) => {
                        bool isNormal = data["IsNormal"] == 0;
                        selectedEpisodeIndex = data["Episode"];
                        selectedStageID = 0;
				CreateStoryMap(chapterDataList[data["Chapter"]].Index, isNormal);
			});

			// Hides the map and the modal, then loads the saved party. Back-story stages share one
			// key, while normal stages use a key per episode, for example
			// "DefaultNormalStoryBattleCharacter" + 12 for episode 12.
			stageInfoModal.OnEditCharacter
					   .Subscribe((uint id) => {
					storyMap.HideMapObject();
					stageInfoModal.gameObject.SetActive(false);

					if(selectedStageData.Type == StageType.BackStoryStage)
					{
						defaultCharacterIdList = BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultEliteStoryBattleCharacter");
					}
					else
					{
						defaultCharacterIdList = BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultNormalStoryBattleCharacter" + selectedStageData.EpisodeID);
					}
					
					// The story-skip toggle is offered only on boss stages, starting from the
					// stored choice.
					if(selectedStageData.Type == StageType.BossStage)
					{
						BattleCharacterSelect.Instance.ShowToggleStorySkip(_storySkipChache.IsStorySkip);
					}

					BattleCharacterSelect.Instance.OpenPanel(false, defaultCharacterIdList, selectedStageData.RequireIDList, selectedStageData.CPUList, selectedStageData.ForbiddenList, selectedStageData.TagFlags, selectedStageData.MaxBattleCharacterNum);
			});
			
			// Saves the party under the same key that OnEditCharacter loaded from. The skip flag
			// is updated in memory for every stage but written to storage only for boss stages.
			BattleCharacterSelect.Instance.OnStartBattle
			                     .Subscribe((BattleCharacterSelect.StartBattleData data) => {
				if(selectedStageData.Type == StageType.BackStoryStage)
				{
					BattleCharacterSelect.Instance.SaveDefaultCharacter("DefaultEliteStoryBattleCharacter", data.playerCharacterIDs);
				}
				else
				{
					BattleCharacterSelect.Instance.SaveDefaultCharacter("DefaultNormalStoryBattleCharacter" + selectedStageData.EpisodeID, data.playerCharacterIDs);
				}
				
				_storySkipChache.IsStorySkip = data.isStorySkip;
				if(selectedStageData.Type == StageType.BossStage)
				{
					_saveStorySkipFlag();
				}
				
				Transition.TransitToStoryBattle(selectedStageData.StageID, data.playerCharacterIDs, _storySkipChache.IsStorySkip, data.mercenaryID);
			}).AddTo(this);
			
			// The modal comes back at once, while the map object is shown one Update frame later.
			BattleCharacterSelect.Instance.OnClosePanel
			                     .Subscribe((uint[] list) => {
				Observable.TimerFrame(1, FrameCountType.Update).Subscribe(_ => {
					storyMap.ShowMapObject();
				});
				stageInfoModal.gameObject.SetActive(true);
			}).AddTo(this);
			
			// The character list is reloaded unless this scene was entered from BattleScene.
			if(UILoading.Instance.GetPreviousHistory() != "BattleScene")
			{
				BattleCharacterSelect.Instance.ReloadCharacterList();
			}
			
			BackButtonController.Instance.OnBack
					.Subscribe((bool isBack) => {
						UILoading.Instance.LoadScene("Main");
						SoundController.Instance.PlaySE(2001003);
					}).AddTo(this);
			
			StartCoroutine(OnLoading());
        }
		
		/// <summary>
		/// Works in two phases: it waits for PlayerInfo before requesting chapters, then waits for
		/// both this screen and BattleCharacterSelect before hiding the loading screen and starting
		/// the BGM.
		/// </summary>
		IEnumerator OnLoading()
		{
			while(!PlayerInfo.Instance.isLoad)
			{
				yield return new WaitForEndOfFrame();
			}
			SetStageData();
			
			while(!isLoad || !BattleCharacterSelect.Instance.isLoad)
			{
				yield return new WaitForEndOfFrame();
			}
			
			UILoading.Instance.HideLoading();
			SoundController.Instance.PlayBGM(1001001);
		}
		
		/// <summary>
		/// Requests the chapter list, fills chapterDataList and the chapter panels, then picks the
		/// chapter and episode to show. All the work runs inside Do, and the empty Subscribe at the
		/// end is what starts the request.
		/// </summary>
		void SetStageData()
		{
			uint selectedChapter = 0;
            uint selectedEpisode = 0;
			
			isOpenElite = GameContent.IsOpen(GameContentID.BackStory, (ushort)PlayerInfo.Instance.PlayerLevel, PlayerInfo.Instance.GetTutorialStep());
			
			Elsavio.Story.WebApiRequester.ChapterList()
				.Do((ChapterListResponse chapterListResponse) => {
				StoryChapter[] storyChapters = chapterListResponse.StoryChapters;
                // Picks the highest-No chapter that is open in the requested world; a WorldType
                // query of 1 means the back story.
                StoryChapter presentChapter = UILoading.Instance.GetQuery("WorldType") != 1 ? 
					storyChapters.Where(sc => sc.NormalStoryIsOpen).OrderByDescending(sc => sc.No).FirstOrDefault()
					: storyChapters.Where(sc => sc.BackStoryIsOpen).OrderByDescending(sc => sc.No).FirstOrDefault();
				// Picks the highest-No episode that is open in the normal world, even when the
				// back-story world was requested.
				uint lastEpisodeID = presentChapter.Episodes.Where(se => se.NormalStoryIsOpen).OrderByDescending(se => se.No).FirstOrDefault().ID;
					
				for(int idx = 0, len = storyChapters.Length; idx < len; ++idx)
				{
					chapterDataList.Add(ArrangeChapterData(storyChapters[idx], idx));

                    // A panel is created when the chapter is open, or when the previous chapter is
                    // cleared. For example, a closed chapter at idx 3 still gets a panel if
                    // chapter idx 2 is cleared, but chapter 0 needs to be open itself.
                    if (chapterDataList[idx].IsOpenNormal || (idx != 0 && chapterDataList[idx - 1].IsClearNormal))
                    {
						storySelect.CreateChapterPanel(chapterDataList[idx]);
					}
				}

                // A SelectedChapter query above -1 restores the earlier selection. Otherwise the
                // present chapter and its last open episode are used.
                if (UILoading.Instance.GetQuery("SelectedChapter") > -1)
                {
                    selectedChapter = (uint)UILoading.Instance.GetQuery("SelectedChapter");
                    selectedEpisode = (uint)UILoading.Instance.GetQuery("SelectedEpisode");
                }
                else
                {
                    selectedChapter = presentChapter.ID;
                    selectedEpisode = lastEpisodeID;
                }
				
				
				bool isNormalWorld;
				if(UILoading.Instance.GetQuery("WorldType") == 1) isNormalWorld = false;
				else isNormalWorld = true;
				
				storySelect.SetDefaultChapterPanel(selectedChapter);
				
				// WorldType is removed once it has been read into isNormalWorld.
				UILoading.Instance.RemoveQuery("WorldType");

                // Converts the stored chapter and episode IDs back into array positions. The
                // chapter position idx is what CreateStoryMap expects, and that method sets isLoad
                // when its load finishes.
                if (UILoading.Instance.GetQuery("SelectedChapter") > -1)
                {
                    for (int idx = 0, len = storyChapters.Length; idx < len; ++idx)
                    {
                        if (storyChapters[idx].ID == selectedChapter)
                        {
                            for (int idx2 = 0, len2 = storyChapters[idx].Episodes.Length; idx2 < len2; ++idx2)
                            {
                                if (storyChapters[idx].Episodes[idx2].ID == selectedEpisode)
                                {
                                    selectedEpisodeIndex = idx2;
									CreateStoryMap(idx, isNormalWorld);
                                    break;
                                }
                            }
                        }
                    }
                }
				else
				{
					// With no earlier selection, only the chapter panels are shown, so the screen
					// is ready now.
					isLoad = true;
				}
				
			}).Subscribe(_ => {
				
			});
		}

        /// <summary>
        /// Copies chapter flags and localizes the name and description from TextKey + ".Name" /
        /// ".Description". Every episode is converted as well, though their stage lists are left
        /// for LoadEpisode.
        /// </summary>
        ChapterData ArrangeChapterData(StoryChapter chapter, int index)
        {
            var loc = GlobalContainer.LocalizationManager;
            ChapterData cd = new ChapterData();
            List<EpisodeData> list = new List<EpisodeData>();
			
            cd.ID = chapter.ID;
            cd.Index = index;
            cd.IsOpenNormal = chapter.NormalStoryIsOpen;
            cd.IsClearNormal = chapter.NormalStoryIsClear;
            cd.IsClearElite = chapter.BackStoryIsClear;
            cd.FixedBattleID = chapter.FixedBattleID;
            cd.NecessaryPlayerLevel = chapter.NecessaryPlayerLevel;
            cd.Name = loc.GetText(chapter.TextKey + ".Name");
            cd.Description = loc.GetText(chapter.TextKey + ".Description");

            for (int idx = 0, len = chapter.Episodes.Length; idx < len; ++idx)	
			{
				EpisodeData episodeData = ArrangeEpisodeData(chapter.Episodes[idx], index);
                list.Add(episodeData);
			}
			
			// Back-story access needs both the content unlock and the chapter's own open flag.
			if(isOpenElite)
			{
				cd.IsOpenElite = chapter.BackStoryIsOpen;
			}
			else
			{
				cd.IsOpenElite = false;
			}
			
            cd.EpisodeDataList = list.ToArray();

            return cd;
        }

        /// <summary>
        /// Converts one episode summary without stages. An episode with No 1 gets Index 0 and
        /// TotalNo 1.
        /// </summary>
        EpisodeData ArrangeEpisodeData(StoryEpisodeSummary episode, int chapterIndex)
        {
            var loc = GlobalContainer.LocalizationManager;
			
			EpisodeData epsdData = new EpisodeData();
            epsdData.ID = episode.ID;
            epsdData.Index = episode.No - 1;
            epsdData.TotalNo = episode.No;
            epsdData.Name = loc.GetText(episode.TextKey + ".Name");

            epsdData.IsOpenNormal = episode.NormalStoryIsOpen;
            epsdData.IsOpenElite = episode.BackStoryIsOpen;
            epsdData.IsClearNormal = episode.NormalStoryIsClear;
            epsdData.IsClearElite = episode.BackStoryIsClear;
            epsdData.previousEpisodeIDList = episode.PreviousEpisodeIDs;
            epsdData.NextEpisodeIDList = episode.NextEpisodeIDs;
            epsdData.NecessaryCharacterIDList = episode.NecessaryCharacterIDs;
            epsdData.NormalAchievement = episode.NormalRank;
            epsdData.EliteAchievement = episode.BackRank;
			epsdData.GameStoryID = episode.GameStoryID;
			epsdData.IsConfirmNormalStory = episode.NormalHasConfirmedOpeningStory;
			epsdData.IsConfirmEliteStory = episode.BackHasConfirmedOpeningStory;
			
			return epsdData;
        }

        /// <summary>
        /// Returns a cold observable: nothing is requested until a caller subscribes. The Select
        /// step fills episodeData in place with the stages of the given category and returns the
        /// same instance. The stage lists are created per call, so each subscription adds to the
        /// same lists.
        /// </summary>
        IObservable<EpisodeData> LoadEpisode(int chapterIndex, EpisodeData episodeData, StoryCategory category)
        {
			List<StoryStageInfo.StageData> normalStageDataList = new List<StoryStageInfo.StageData>();
			List<StoryStageInfo.StageData> eliteStageDataList = new List<StoryStageInfo.StageData>();
			int mainStageLength = 0;
			
			return Elsavio.Story.WebApiRequester.Episode(episodeData.ID, category)
				.Select((EpisodeResponse episodeResponse) => {
					for(int idx = 0, len = episodeResponse.StoryEpisode.Stages.Length; idx < len; ++idx)
					{
						StoryStageInfo.StageData data = ArrangeStageData(episodeResponse.StoryEpisode.Stages[idx]);
						data.ChapterIndex = chapterIndex;
						data.EpisodeIndex = episodeData.Index;
						data.TotalEpisodeNo = episodeData.TotalNo;
						
						// Back-story stages go to the elite list; every other type goes to the
						// normal list, and bosses are counted. For example, types [Normal, Normal,
						// Boss, Normal, Boss] give mainStageLength 2.
						if(data.Type == StageType.BackStoryStage)
						{
							eliteStageDataList.Add(data);
						}
						else
						{
							if(data.Type == StageType.BossStage)
							{
								mainStageLength += 1;
							}
							normalStageDataList.Add(data);
						}
                    }
				
					// Only the requested world's fields are stored; the other world's list keeps
					// its earlier value.
					if(category == StoryCategory.NormalStory)
					{
						episodeData.NormalMainStageLength = mainStageLength;
						episodeData.NormalStageDataList = normalStageDataList.ToArray();
					}
					else if(category == StoryCategory.BackStory)
					{
						episodeData.EliteMainStageLength = eliteStageDataList.Count;
                    	episodeData.EliteStageDataList = eliteStageDataList.ToArray();
            		}

					// The stage to focus comes from the SelectedStage query when a chapter was
					// preselected. Otherwise it is the highest-No open stage in this category.
					if(UILoading.Instance.GetQuery("SelectedChapter") > -1)
					{
						selectedStageID = (uint)UILoading.Instance.GetQuery("SelectedStage");
					}
					else
					{
						StoryStage lastStage = episodeResponse.StoryEpisode.Stages.Where(ss => ss.IsOpen && ss.StoryCategory == category).OrderByDescending(ss => ss.No).FirstOrDefault();
						
                    	selectedStageID = lastStage.ID;
                	}
				
					return episodeData;
				});
        }

		/// <summary>
		/// Maps a server stage to StageData. A missing MaxTakeableCharacterNum falls back to 5, and
		/// empty TagFlags become null. Enemies are taken from the last battle wave only, and items
		/// from the battle's droppable list.
		/// </summary>
		StoryStageInfo.StageData ArrangeStageData(StoryStage data)
		{
			StoryStageInfo.StageData stageData = new StoryStageInfo.StageData();
			CpuBattle battleData = data.Battle;
			List<BattleCharacter> list = new List<BattleCharacter>();
			List<PossessionObject> list2 = new List<PossessionObject>();

			stageData.Name = GlobalContainer.LocalizationManager.GetText(data.TextKey + ".Name");
			stageData.Stamina = data.Stamina;
            stageData.StageID = data.ID;
            stageData.EpisodeID = data.EpisodeID;
            stageData.IsOpen = data.IsOpen;
            // Zero-based; SetStoryQuery compares it with the list length to detect the final
            // stage.
            stageData.StageIndex = data.No - 1;
            stageData.Rank = data.Rank;
            stageData.PlayCount = data.BattleNum;
            stageData.ResetNum = data.ResetNum;
            stageData.Type = data.Type;
			stageData.MaxBattleCharacterNum = data.MaxTakeableCharacterNum ?? 5;
            stageData.RequireIDList = data.FixedCharacterIDs;
			stageData.CPUList = data.CpuCharacters;
			stageData.ForbiddenList = data.ForbiddenCharacterIDs;
			stageData.TagFlags = !string.IsNullOrEmpty(data.TagFlags) ?	new CharacterTagSet(data.TagFlags) : null;
            
            foreach(BattleCharacter character in battleData.Waves[battleData.Waves.Length - 1].BattleCharacters)
            {
                list.Add(character);
            }
            foreach(PossessionObject PO in battleData.DroppablePossessionObjects)
            {
                list2.Add(PO);
            }
            stageData.EnemyList = list.ToArray();
            stageData.ItemList = list2.ToArray();
            
            return stageData;
		}
		
		/// <summary>
		/// Stores the chosen chapter, episode and stage as UILoading queries, which SetStageData
		/// and LoadEpisode read when this scene loads again. It also records the world, the
		/// episode's achievement so far and the challenge kind.
		/// </summary>
		void SetStoryQuery(StoryStageInfo.StageData stageData)
		{
			EpisodeData epsdData = chapterDataList[stageData.ChapterIndex].EpisodeDataList[stageData.EpisodeIndex];
            
			UILoading.Instance.SetQuery("SelectedChapter", (int)chapterDataList[stageData.ChapterIndex].ID);
			UILoading.Instance.SetQuery("SelectedEpisode", (int)epsdData.ID);
            UILoading.Instance.SetQuery("SelectedStage", (int)stageData.StageID);

			if(stageData.Type == StageType.BackStoryStage)
			{
				UILoading.Instance.SetQuery("WorldType", 1);
				UILoading.Instance.SetQuery("LastStoryAchievement", (int)epsdData.EliteAchievement);
				// A Rank below 1 is recorded as a challenge. With 5 elite stages, StageIndex 4
				// equals Length - 1 and sets IsChallengeFinalStage; lower indexes set
				// IsChallengeNewStage. A ranked stage resets IsChallengeFinalStage to 0.
				if(stageData.Rank < 1)
				{
					if(stageData.StageIndex == epsdData.EliteStageDataList.Length - 1)
					{
						UILoading.Instance.SetQuery("IsChallengeFinalStage", (int)stageData.StageID);
					}
					else
					{
						UILoading.Instance.SetQuery("IsChallengeNewStage", (int)stageData.StageID);
					}
				}
				else
				{
					UILoading.Instance.SetQuery("IsChallengeFinalStage", 0);
				}
			}
			else
			{
				UILoading.Instance.SetQuery("WorldType", 0);
				UILoading.Instance.SetQuery("LastStoryAchievement", (int)epsdData.NormalAchievement);
				
				// Set to 1 only when a next chapter exists in the list and is open in the normal
				// world.
				if(chapterDataList.Count > stageData.ChapterIndex + 1 && chapterDataList[stageData.ChapterIndex + 1].IsOpenNormal)
				{
					UILoading.Instance.SetQuery("IsOpenNextChapter", 1);
				}
				else
				{
					UILoading.Instance.SetQuery("IsOpenNextChapter", 0);
				}
				
				if(stageData.Rank < 1)
				{
					if(stageData.StageIndex == epsdData.NormalStageDataList.Length - 1)
					{
						UILoading.Instance.SetQuery("IsChallengeFinalStage", (int)stageData.StageID);
					}
					else
					{
						UILoading.Instance.SetQuery("IsChallengeNewStage", (int)stageData.StageID);
					}
				}
				else
				{
					UILoading.Instance.SetQuery("IsChallengeFinalStage", 0);
				}
			}
		}
		
        /// <summary>
        /// Clamps a negative episode index to 0 and records the selection on the chapter. It then
        /// opens the map right away if the stages are cached. Otherwise it shows the processing
        /// overlay, loads the stages first, and sets isLoad when they arrive.
        /// </summary>
        void CreateStoryMap(int chapterIndex, bool isNormal)
        {
			StoryCategory category = isNormal ? StoryCategory.NormalStory : StoryCategory.BackStory;
			
			if(selectedEpisodeIndex < 0)
			{
				selectedEpisodeIndex = 0;
			}
			
			selectedChapterIndex = chapterIndex;
			chapterDataList[chapterIndex].SelectedEpisodeIndex = selectedEpisodeIndex;
			
			StoryStageInfo.StageData[] dataList;
			if(isNormal)
			{
				dataList = chapterDataList[chapterIndex].EpisodeDataList[selectedEpisodeIndex].NormalStageDataList;
			}
			else
			{
				dataList = chapterDataList[chapterIndex].EpisodeDataList[selectedEpisodeIndex].EliteStageDataList;
			}
			
			if(dataList == null)
			{
				processing.SetActive(true);
				
				LoadEpisode(chapterIndex, chapterDataList[chapterIndex].EpisodeDataList[selectedEpisodeIndex], category)
					.Subscribe((EpisodeData data) => {
					
						isLoad = true;
						// Only a fresh load copies selectedStageID into the chapter; the cached
						// path keeps the chapter's earlier value.
						chapterDataList[chapterIndex].SelectedStageID = selectedStageID;
						
						storyMap.OpenMap(chapterDataList[chapterIndex], isNormal);
						storySelect.CloseStorySelect();
					
						processing.SetActive(false);
					});
			}
			else
			{
				storyMap.OpenMap(chapterDataList[chapterIndex], isNormal);
				storySelect.CloseStorySelect();
			}
        }
		
		/// <summary>
		/// Writes the cache to LocalStorage scoped to the current player ID.
		/// </summary>
		void _saveStorySkipFlag(){
			
			if(_storySkipChache != null){
				var key = new LocalStorage(GlobalContainer.PlayerID, true);
				key.Set<StorySkipCache>( STORY_SKIP_KEY_NAME, _storySkipChache);
			}
		}
		
		/// <summary>
		/// Reads the per-player cache; when nothing is stored, it falls back to a cache with skip
		/// turned off.
		/// </summary>
		void _loadStorySkipFlag(){
			var key = new LocalStorage(GlobalContainer.PlayerID, true);
			
			_storySkipChache = key.GetReferenceType<StorySkipCache>( STORY_SKIP_KEY_NAME );
			if( _storySkipChache == null ){
				_storySkipChache = new StorySkipCache();
				_storySkipChache.IsStorySkip = false;
			}
		}
    }
}
