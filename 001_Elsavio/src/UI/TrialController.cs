/*
 * Drives the trial selection screen. It fetches the trial list and maps trial i onto panel i,
 * building that panel's art, stage list, tag set and not-open message in four lists that share the
 * same indices. Clicking an open panel shows its stages, while a closed one shows the not-open
 * modal. Choosing a stage opens the shared character select with the trial's tag set. Starting the
 * battle saves the party per panel and then moves to the trial battle. Loading ends once both the
 * list and the character select have loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Core.WebApi.Response.Trial;
using Elsavio.Core.Game.Character;
using Elsavio.Trial;
using Elsavio.BattleScene.Bridge;

namespace Elsavio.UI
{
    public class TrialController : MonoBehaviour
    {
        /// <summary>
        /// Panel i is bound to Trials[i], so the response needs at least as many trials as there
        /// are panels, and the four display arrays below need an entry for each panel.
        /// </summary>
        [SerializeField]
        TrialTrainingPanel[] panelList;

        [SerializeField]
        TrialTrainingStageInfo stageInfo;

        [SerializeField]
        NotOpenModal notOpenModal;

        [SerializeField]
        AlertModal noChanceAlert;

        /// <summary>
        /// Stored by OnEditCharacter and used when the battle starts.
        /// </summary>
        uint stageID;
        /// <summary>
        /// The selected panel. It indexes the per-trial lists and suffixes the saved-party key.
        /// </summary>
        int selectedIndex;

        /// <summary>
        /// Filled in panel order in Start, so index i in each of these lists refers to Trials[i].
        /// </summary>
        List<Elsavio.Core.WebApi.Response.Trial.Trial> trialDataList = new List<Elsavio.Core.WebApi.Response.Trial.Trial>();
        List<List<TrialTrainingStageInfo.StageData>> stageDataList = new List<List<TrialTrainingStageInfo.StageData>>();
        List<NotOpenModal.StageData> notOpenDataList = new List<NotOpenModal.StageData>();
        /// <summary>
        /// Holds null for a trial with no TagFlags. The selected entry is passed to OpenPanel.
        /// </summary>
        List<CharacterTagSet> tagFlagsList = new List<CharacterTagSet>();

        /// <summary>
        /// Single-character panel art for each trial, indexed by panel position. SetPanelData wraps
        /// each value in a one-element array.
        /// </summary>
        uint[] trialCharacterIDList = new uint[] { 210, 206, 213, 201};
        float[] trialCharacterScaleList = new float[] { 27, 28, 30, 33};
        byte[] trialCharacterSkinLevelList = new byte[] { 3, 2, 2, 3 };
        Vector2[] trialCharacterPositionList = new Vector2[] { new Vector2(0, -65), new Vector2(0, -65), new Vector2(0, -90), new Vector2(0, -75) };
        bool isLoad;

        void Start()
        {
            // Each loop pass appends exactly once to trialDataList, notOpenDataList, tagFlagsList
            // and stageDataList, which keeps their indices aligned with the panels. The empty
            // Subscribe is what runs the Do callback.
            WebApiRequester.List()
                           .Do(trialData =>
                           {
                               for (int i = 0, max = panelList.Length; i < max; i++)
                               {
                                   trialDataList.Add(trialData.Trials[i]);
                                   SetNotOpenData(trialData.Trials[i]);

                                   if (string.IsNullOrEmpty(trialData.Trials[i].TagFlags))
                                   {
                                       tagFlagsList.Add(null);
                                   }
                                   else {
                                       tagFlagsList.Add(new CharacterTagSet(trialData.Trials[i].TagFlags));
                                   }

                                   panelList[i].SetPanel(SetPanelData(trialData.Trials[i], i));
                                   ArrangeTrainingStageData(trialData.Trials[i]);
                               }

                               // On return from character select, reselects the stored trial and
                               // stage level, then raises OnEditCharacter to reopen character
                               // select. Removing the query makes this happen only once.
                               if (UILoading.Instance.GetQuery("ReturnBattleCharacterSelect") > 0)
                               {
                                   var index = UILoading.Instance.GetQuery("SelectedTrialStage");
                                   var stageIndex = UILoading.Instance.GetQuery("SelectedTrialTrainingLevel");
                                   selectedIndex = index;
                                   stageInfo.SetStageInfo(stageDataList[index], stageIndex);
                                   stageInfo.OnEditCharacter.OnNext((int)stageDataList[index][stageIndex].StageID);
                                   UILoading.Instance.RemoveQuery("ReturnBattleCharacterSelect");
                               }

                               isLoad = true;
                           })
                           .Subscribe(_ =>
                           {
                           });

            foreach (var p in panelList)
            {
                p.OnPanelClicked.Subscribe(index =>
                {
                    selectedIndex = index;
                    // Openness comes from the trial itself, and SelectedTrialStage is stored only
                    // when the trial is open.
                    if (trialDataList[index].IsOpen)
                    {
                        stageInfo.SetStageInfo(stageDataList[index]);
                        UILoading.Instance.SetQuery("SelectedTrialStage", index);
                    }
                    else {
                        notOpenModal.SetStageInfo(notOpenDataList[index]);
                        SoundController.Instance.PlaySE(2001004);
                    }
                });

                p.OnNoChance.Subscribe(_ =>
                {
                    noChanceAlert.OnOpen();
                });
            }

            // Records the stage, opens character select with this panel's saved party and its
            // trial's tag set, and hides the panels 0.4 seconds later.
            stageInfo.OnEditCharacter
                     .Subscribe(id =>
                      {
                          var playerCharacterIDList = BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultTrialBattleCharacter" + selectedIndex);
                          stageID = (uint)id;

                          BattleCharacterSelect.Instance.OpenPanel(false, playerCharacterIDList, null, null, null, tagFlagsList[selectedIndex], Elsavio.Core.Game.Character.Category.HIRANYA);

                          Observable.Timer(System.TimeSpan.FromSeconds(0.4f))
                                    .Subscribe(__ =>
                                    {
                                        foreach (var panel in panelList) panel.HidePanel();
                                    });

                      });

            // Saves the party under this panel's key, then moves to the trial battle for the stage
            // recorded by OnEditCharacter. AddTo disposes the subscription when this component is
            // destroyed.
            BattleCharacterSelect.Instance
                                 .OnStartBattle
                                 .Subscribe(data =>
                                 {
                                     BattleCharacterSelect.Instance.SaveDefaultCharacter("DefaultTrialBattleCharacter" + selectedIndex, data.playerCharacterIDs);

                                     Transition.TransitToTrialBattle(stageID, data.playerCharacterIDs, data.mercenaryID);
                                 })
                                 .AddTo(this);

            // The character list is reloaded unless the previous scene was the battle scene.
            if(UILoading.Instance.GetPreviousHistory() != "BattleScene")
            {
                BattleCharacterSelect.Instance.ReloadCharacterList();
            }

            BackButtonController.Instance.OnBack.Subscribe(_ =>
            {
                UILoading.Instance.LoadScene("Main");
                SoundController.Instance.PlaySE(2001003);
            }).AddTo(this);

            StartCoroutine(OnLoading());
        }

        /// <summary>
        /// Polls each frame until both this list and the character select are loaded, then hides
        /// the loading screen and starts the music.
        /// </summary>
        IEnumerator OnLoading()
        {
            while (!isLoad || !BattleCharacterSelect.Instance.isLoad) {
                yield return new WaitForEndOfFrame();
            }

            UILoading.Instance.HideLoading();
            SoundController.Instance.PlayBGM(1004008);
        }

        /// <summary>
        /// Builds one stage info row per stage and appends the whole list to stageDataList, so it
        /// must be called exactly once per trial, in panel order.
        /// </summary>
        void ArrangeTrainingStageData(Elsavio.Core.WebApi.Response.Trial.Trial trialData)
        {
            Elsavio.Localization.LocalizationManager localizationManager = GlobalContainer.LocalizationManager;
            List<TrialTrainingStageInfo.StageData> stageData = new List<TrialTrainingStageInfo.StageData>();

            for (int i = 0, max = trialData.Stages.Length; i < max; i++)
            {
                var stage = trialData.Stages[i];
                TrialTrainingStageInfo.StageData data = new TrialTrainingStageInfo.StageData();
                List<BattleCharacter> characterList = new List<BattleCharacter>();

                var enemyListLength = stage.EnemyCpuCharacters.Length;

                data.StageID = stage.ID;
                data.Name = trialData.TextKey;
                data.Level = stage.Level;
                data.IsOpen = stage.IsOpen;
                // Rewards are taken directly from the response rather than built from the item
                // master.
                data.ItemList = stage.DroppableRewards;

                // Takes up to five enemies from the end of EnemyCpuCharacters, last one first. For
                // example, with seven entries, j = 0 to 4 reads indices 6, 5, 4, 3 and 2.
                for (int j = 0, max2 = Mathf.Min(5, enemyListLength); j < max2; j++)
                {
                    BattleCharacter enemy = new BattleCharacter();
                    enemy.CharacterID = stage.EnemyCpuCharacters[enemyListLength - j - 1].CharacterID;
                    enemy.Level = stage.EnemyCpuCharacters[enemyListLength - j - 1].Level;
                    enemy.PromotionLevel = stage.EnemyCpuCharacters[enemyListLength - j - 1].PromotionLevel;
                    enemy.EvolutionLevel = stage.EnemyCpuCharacters[enemyListLength - j - 1].EvolutionLevel;
                    characterList.Add(enemy);
                }

                data.EnemyList = characterList.ToArray();

                // The description depends on the trial ID: IDs 1, 2 and 3 each have their own
                // text, and any other ID uses the last one. SetNotOpenData uses the same mapping.
                if (trialData.ID == 1)
                {
                    data.Description = localizationManager.GetText("UI.Alert.DisablePhysicalStage");
                }
                else if (trialData.ID == 2)
                {
                    data.Description = localizationManager.GetText("UI.Alert.DisableMagicStage");
                }
                else if (trialData.ID == 3)
                {
                    data.Description = localizationManager.GetText("UI.Alert.OnlyDemonAndHamStage");
                }
                else {
                    data.Description = localizationManager.GetText("UI.Alert.OnlyHumanAndHamStage");
                }

                stageData.Add(data);
            }

            stageDataList.Add(stageData);
        }

        /// <summary>
        /// The battle limit for trial panels is fixed at 5, and a missing ReopenedAt becomes 0.
        /// </summary>
        TrialTrainingPanel.PanelData SetPanelData(Elsavio.Core.WebApi.Response.Trial.Trial trialData, int index)
        {
            TrialTrainingPanel.PanelData data = new TrialTrainingPanel.PanelData();

            data.Name = trialData.TextKey;
            data.OpenDayOfWeeks = trialData.OpenDayOfWeeks;
            data.IsOpen = trialData.IsOpen;
            data.BattleNum = trialData.BattleNum;
            data.MaxBattleNum = 5;
            data.ReopenedAt = trialData.ReopenedAt.HasValue ? trialData.ReopenedAt.Value : 0;

            data.characterIDList = new uint[] { trialCharacterIDList[index] };
            data.characterScaleList = new float[] { trialCharacterScaleList[index] };
            data.characterSkinLevelList = new byte[] { trialCharacterSkinLevelList[index] };
            data.characterPositionList = new Vector2[] { trialCharacterPositionList[index] };

            return data;
        }

        /// <summary>
        /// Builds the closed-trial message (title, ID-based description and open weekdays) and
        /// appends it to notOpenDataList rather than returning it.
        /// </summary>
        void SetNotOpenData(Elsavio.Core.WebApi.Response.Trial.Trial trialData)
        {
            Elsavio.Localization.LocalizationManager localizationManager = GlobalContainer.LocalizationManager;
            NotOpenModal.StageData notOpenData = new NotOpenModal.StageData();

            notOpenData.Title = trialData.TextKey;

            if (trialData.ID == 1)
            {
                notOpenData.Description = localizationManager.GetText("UI.Alert.DisablePhysicalStage");
            }
            else if (trialData.ID == 2)
            {
                notOpenData.Description = localizationManager.GetText("UI.Alert.DisableMagicStage");
            }
            else if (trialData.ID == 3)
            {
                notOpenData.Description = localizationManager.GetText("UI.Alert.OnlyDemonAndHamStage");
            }
            else
            {
                notOpenData.Description = localizationManager.GetText("UI.Alert.OnlyHumanAndHamStage");
            }

            notOpenData.OpenDayOfWeeks = trialData.OpenDayOfWeeks;

            notOpenDataList.Add(notOpenData);
        }
    }
}
