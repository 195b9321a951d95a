/*
 * Drives the training selection screen. It fetches the training list, using the debug server clock
 * in debug builds, and turns it into two panels: one for defeat-count trainings and one for damage
 * trainings. For each panel it keeps a stage list and a closed-panel message. Panel clicks open
 * either the stage info or a not-open modal. Choosing a stage opens the shared character select,
 * whose start event saves the party per panel and moves to the training battle. A coroutine keeps
 * the loading screen up until both the list and the character select have loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Core.WebApi.Response.Master;
using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Training;
using Elsavio.BattleScene.Bridge;

namespace Elsavio.UI
{
    public class TrainingController : MonoBehaviour
    {
        /// <summary>
        /// ArrangeTrialData and the click handler treat index 0 as the defeat-count panel and every
        /// other index as the damage panel.
        /// </summary>
        [SerializeField]
        TrialTrainingPanel[] panelList;

        [SerializeField]
        TrialTrainingStageInfo stageInfo;

        [SerializeField]
        NotOpenModal notOpenModal;

        [SerializeField]
        AlertModal noChanceAlert;

        [SerializeField]
        Text txtDescription;

        /// <summary>
        /// Set when stage info raises OnEditCharacter and read when the battle starts, so the
        /// battle uses the stage last chosen for editing.
        /// </summary>
        uint stageID;
        /// <summary>
        /// Index of the clicked panel. It also suffixes the key under which the default party is
        /// loaded and saved, so each panel remembers its own party.
        /// </summary>
        int selectedIndex;
        /// <summary>
        /// Weekday of the next rollover: tomorrow's weekday from hour 5 onward, today's before it.
        /// For example, Monday 06:00 gives Tuesday and Monday 03:00 gives Monday. ArrangeTrialData
        /// uses it to pick which closed training a panel previews.
        /// </summary>
        System.DayOfWeek nextDayOfWeek;

        /// <summary>
        /// Stage lists for the open training of each type. They stay empty when no training of that
        /// type is open, and that emptiness is how a panel click decides between stage info and the
        /// not-open modal.
        /// </summary>
        List<TrialTrainingStageInfo.StageData> defeatNumTrainingStageData = new List<TrialTrainingStageInfo.StageData>();
        List<TrialTrainingStageInfo.StageData> damageTrainingStageData = new List<TrialTrainingStageInfo.StageData>();
        /// <summary>
        /// One entry per panel, appended in panel order by ArrangeTrialData so that
        /// notOpenDataList[index] matches the clicked panel.
        /// </summary>
        List<NotOpenModal.StageData> notOpenDataList = new List<NotOpenModal.StageData>();

        /// <summary>
        /// Panel art indexed by a training's position in the Trainings response. Defeat-count rows
        /// are read directly at that position, four rows of three characters each, with matching
        /// scales and positions.
        /// </summary>
        uint[][] defeatNumCharacterIDList = new uint[][] { new uint[] { 638, 637, 639 }, new uint[] { 601, 603, 604 }, new uint[] { 651, 650, 649 }, new uint[] { 645, 644, 643 } };
        float[][] defeatNumCharacterScaleList = new float[][] { new float[] { 34, 34, 34 }, new float[] { 32, 32, 32 }, new float[] { 34, 34, 34 }, new float[] { 47, 47, 47 } };
        Vector2[][] defeatNumCharacterPositionList = new Vector2[][] { new Vector2[] { new Vector2(0, 20), new Vector2(-120, -5), new Vector2(120, -5) }, new Vector2[] { new Vector2(0, -20), new Vector2(-115, -45), new Vector2(115, -45) }, new Vector2[] { new Vector2(0, 0), new Vector2(-110, -40), new Vector2(145, -40) }, new Vector2[] { new Vector2(0, 0), new Vector2(-140, -25), new Vector2(135, -25) } };
        /// <summary>
        /// Damage rows hold one character each and are read at the training's position minus
        /// defeatNumCharacterIDList.Length, so a damage training at position 5 uses row 1.
        /// </summary>
        uint[][] damageCharacterIDList = new uint[][] { new uint[] { 306 }, new uint[] { 414 }, new uint[] { 412 }, new uint[] { 413 } };
        float[][] damageCharacterScaleList = new float[][] { new float[] { 38 }, new float[] { 28 }, new float[] { 34 }, new float[] { 30 } };
        byte[][] damageCharacterSkinLevelList = new byte[][] { new byte[] { 1 }, new byte[] { 1 }, new byte[] { 1 }, new byte[] { 1 } };
        Vector2[][] damageCharacterPositionList = new Vector2[][] { new Vector2[] { new Vector2(30, -70) }, new Vector2[] { new Vector2(-16, -100) }, new Vector2[] { new Vector2(0, -110) }, new Vector2[] { new Vector2(-15, -105) } };
        /// <summary>
        /// Set once ArrangeTrialData has run; OnLoading polls it.
        /// </summary>
        bool isLoad;

        void Start()
        {
            // In debug builds the weekday comes from the debug server time, which is fetched
            // first, so the list request is nested inside that callback and nextDayOfWeek is ready
            // before ArrangeTrialData reads it.
            if (Debug.isDebugBuild)
            {
                var repository = new global::ElsavioDebug.TimeDebug.TimeDebugRepository();
                // The work happens inside Do callbacks, which run only once the chain is
                // subscribed. The empty Subscribe calls are what drive them; without them, neither
                // ArrangeTrialData nor isLoad would run.
                repository.Get()
                          .Do(res =>
                          {
                              nextDayOfWeek = res.DebugServerTime.Hour >= 5 ? res.DebugServerTime.AddDays(1).DayOfWeek : res.DebugServerTime.DayOfWeek;

                              WebApiRequester.List()
                                             .Do(trainingData =>
                                             {
                                                 ArrangeTrialData(trainingData);

                                                 isLoad = true;
                                             })
                                             .Subscribe(_ =>
                                             {
                                             });

                          })
                          .Subscribe(_ =>
                          {
                          });
            }
            else
            {
                WebApiRequester.List()
                               .Do(trainingData =>
                               {
                                   // Uses the device clock, computed after the response arrives
                                   // but before ArrangeTrialData reads it.
                                   nextDayOfWeek = System.DateTime.Now.Hour >= 5 ? System.DateTime.Today.AddDays(1).DayOfWeek : System.DateTime.Today.DayOfWeek;

                                   ArrangeTrialData(trainingData);

                                   isLoad = true;
                               })
                               .Subscribe(_ =>
                               {
                               });
            }

            foreach (var p in panelList)
            {
                // The clicked index is stored as a query so that ArrangeTrialData can reselect
                // this panel when ReturnBattleCharacterSelect is set.
                p.OnPanelClicked.Subscribe(index =>
                {
                    selectedIndex = index;
                    UILoading.Instance.SetQuery("SelectedTrainingStage", index);
                    if (index == 0)
                    {
                        // A non-empty list means an open training of this type was found.
                        // Otherwise the panel's not-open data is shown with a sound effect.
                        if (defeatNumTrainingStageData.Count > 0)
                        {
                            stageInfo.SetStageInfo(defeatNumTrainingStageData);
                        }
                        else {
                            notOpenModal.SetStageInfo(notOpenDataList[index]);
                            SoundController.Instance.PlaySE(2001004);
                        }
                    }
                    else
                    {
                        if (damageTrainingStageData.Count > 0)
                        {
                            stageInfo.SetStageInfo(damageTrainingStageData);
                        }
                        else
                        {
                            notOpenModal.SetStageInfo(notOpenDataList[index]);
                            SoundController.Instance.PlaySE(2001004);
                        }
                    }
                });

                p.OnNoChance.Subscribe(_ =>
                {
                    noChanceAlert.OnOpen();
                });
            }

            // Raised by stage info, or directly by ArrangeTrialData on return. It records the
            // stage, opens character select with this panel's saved party, and hides the panels
            // 0.4 seconds later.
            stageInfo.OnEditCharacter
                     .Subscribe(id =>
                      {
                          var playerCharacterIDList = BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultTrainingBattleCharacter" + selectedIndex);
                          stageID = (uint)id;

                          BattleCharacterSelect.Instance.OpenPanel(false, playerCharacterIDList, null, null, null, null, Elsavio.Core.Game.Character.Category.HIRANYA);

                          Observable.Timer(System.TimeSpan.FromSeconds(0.4f))
                                        .Subscribe(__ =>
                                        {
                                            foreach (var panel in panelList) panel.HidePanel();
                                        });

                      });


            // Saves the chosen party under this panel's key before moving to the battle for the
            // stage recorded by OnEditCharacter. AddTo ties the subscription to this component, so
            // it is disposed when the component is destroyed.
            BattleCharacterSelect.Instance
                                 .OnStartBattle
                                 .Subscribe(data =>
                                 {
                                     BattleCharacterSelect.Instance.SaveDefaultCharacter("DefaultTrainingBattleCharacter" + selectedIndex, data.playerCharacterIDs);

                                     Transition.TransitToTrainingBattle(stageID, data.playerCharacterIDs, data.mercenaryID);
                                 })
                                 .AddTo(this);

            // The character list is reloaded unless the previous scene was the battle scene.
            if (UILoading.Instance.GetPreviousHistory() != "BattleScene")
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
        /// Waits frame by frame until both the training list and the shared character select report
        /// loaded, then hides the loading screen and starts the music. The two loads may finish in
        /// either order.
        /// </summary>
        IEnumerator OnLoading()
        {
            while(!isLoad || !BattleCharacterSelect.Instance.isLoad)
            {
                yield return new WaitForEndOfFrame();
            }

            UILoading.Instance.HideLoading();
            SoundController.Instance.PlayBGM(1004001);
        }

        /// <summary>
        /// Builds each panel's display data from the training list. For each panel it collects the
        /// first open weekday of every training of its type. It then uses the open training if one
        /// exists, taking its panel art, stage list and description. Otherwise it previews the
        /// training whose open weekday equals nextDayOfWeek. Finally it restores the previous
        /// selection when returning from character select.
        /// </summary>
        void ArrangeTrialData(Elsavio.Core.WebApi.Response.Training.ListResponse trainingData)
        {
            for (int i = 0, max = panelList.Length; i < max; i++)
            {
                // Records whether any training of this panel's type is open. If several are, the
                // last one in the list overwrites the earlier ones.
                bool isFind = false;
                // Starts at the panel's first entry (the damage entries follow the defeat-count
                // ones), so if no entry opens on nextDayOfWeek, the closed panel falls back to the
                // first entry of its type.
                int openIndex = i == 0 ? 0 : defeatNumCharacterIDList.Length;
                TrialTrainingPanel.PanelData data = new TrialTrainingPanel.PanelData();
                NotOpenModal.StageData notOpenData = new NotOpenModal.StageData();
                // Collects one weekday per training of this type, open or not, for both the panel
                // and the not-open modal.
                var openDayOfWeeksList = new List<System.DayOfWeek>();

                for (int j = 0, max2 = trainingData.Trainings.Length; j < max2; j++)
                {
                    if (i == 0 && trainingData.Trainings[j].Type == Elsavio.Core.Game.Training.TrainingType.DefeatingNum)
                    {
                        // Only OpenDayOfWeeks[0] is read, so each training contributes a single
                        // weekday.
                        openDayOfWeeksList.Add(trainingData.Trainings[j].OpenDayOfWeeks[0]);
                        if (trainingData.Trainings[j].IsOpen)
                        {
                            isFind = true;
                            data = SetPanelData(trainingData.Trainings[j]);
                            data.characterIDList = defeatNumCharacterIDList[j];
                            data.characterScaleList = defeatNumCharacterScaleList[j];
                            data.characterPositionList = defeatNumCharacterPositionList[j];
                            defeatNumTrainingStageData = ArrangeTrainingStageData(trainingData.Trainings[j]);
                            // The description text is shared by both panels, so the last open
                            // training processed sets it, with damage trainings processed after
                            // defeat-count ones.
                            txtDescription.text = GlobalContainer.LocalizationManager.GetText(trainingData.Trainings[j].TextKey + ".Description");
                        }
                        // Remembered only for the closed case below. For example, if nextDayOfWeek
                        // is Wednesday, the training whose first open weekday is Wednesday becomes
                        // the preview.
                        if(nextDayOfWeek == trainingData.Trainings[j].OpenDayOfWeeks[0])
                        {
                            openIndex = j;
                        }
                    }
                    else if (i == 1 && trainingData.Trainings[j].Type == Elsavio.Core.Game.Training.TrainingType.Damage)
                    {
                        openDayOfWeeksList.Add(trainingData.Trainings[j].OpenDayOfWeeks[0]);
                        if (trainingData.Trainings[j].IsOpen)
                        {
                            // Damage trainings come after the defeat-count ones in Trainings, so
                            // their row in the damage arrays is their position minus the four
                            // defeat-count rows.
                            var index = j - defeatNumCharacterIDList.Length;

                            isFind = true;
                            data = SetPanelData(trainingData.Trainings[j]);
                            data.characterIDList = damageCharacterIDList[index];
                            data.characterScaleList = damageCharacterScaleList[index];
                            data.characterSkinLevelList = damageCharacterSkinLevelList[index];
                            data.characterPositionList = damageCharacterPositionList[index];
                            damageTrainingStageData = ArrangeTrainingStageData(trainingData.Trainings[j]);
                            txtDescription.text = GlobalContainer.LocalizationManager.GetText(trainingData.Trainings[j].TextKey + ".Description");
                        }
                        if (nextDayOfWeek == trainingData.Trainings[j].OpenDayOfWeeks[0])
                        {
                            openIndex = j;
                        }
                    }
                }

                // No training of this type is open, so the panel and the not-open modal show
                // Trainings[openIndex]. For example, a damage training at position 6 that opens on
                // nextDayOfWeek reads damage row 6 - 4 = 2.
                if (!isFind)
                {
                    data = SetPanelData(trainingData.Trainings[openIndex]);
                    notOpenData = SetNotOpenData(trainingData.Trainings[openIndex]);
                    if(i == 0)
                    {
                        data.characterIDList = defeatNumCharacterIDList[openIndex];
                        data.characterScaleList = defeatNumCharacterScaleList[openIndex];
                        data.characterPositionList = defeatNumCharacterPositionList[openIndex];
                    }
                    else {
                        var index = openIndex - defeatNumCharacterIDList.Length;
                        data.characterIDList = damageCharacterIDList[index];
                        data.characterScaleList = damageCharacterScaleList[index];
                        data.characterSkinLevelList = damageCharacterSkinLevelList[index];
                        data.characterPositionList = damageCharacterPositionList[index];
                    }
                }

                // Set after the branch so that both open and closed panels list every weekday. For
                // an open panel, notOpenData stays otherwise empty.
                data.OpenDayOfWeeks = openDayOfWeeksList.ToArray();
                notOpenData.OpenDayOfWeeks = openDayOfWeeksList.ToArray();

                panelList[i].SetPanel(data);
                // Appended even for open panels, so that list positions match panel indices.
                notOpenDataList.Add(notOpenData);
            }

            // On return from character select, reselects the stored panel and stage level, then
            // raises OnEditCharacter to reopen character select. Removing the query makes this
            // happen only once.
            if (UILoading.Instance.GetQuery("ReturnBattleCharacterSelect") > 0)
            {
                var index = UILoading.Instance.GetQuery("SelectedTrainingStage");
                var stageIndex = UILoading.Instance.GetQuery("SelectedTrialTrainingLevel");
                selectedIndex = index;
                if (index == 0)
                {
                    stageInfo.SetStageInfo(defeatNumTrainingStageData, stageIndex);
                    stageInfo.OnEditCharacter.OnNext((int)defeatNumTrainingStageData[stageIndex].StageID);
                }
                else
                {
                    stageInfo.SetStageInfo(damageTrainingStageData, stageIndex);
                    stageInfo.OnEditCharacter.OnNext((int)damageTrainingStageData[stageIndex].StageID);
                }
                UILoading.Instance.RemoveQuery("ReturnBattleCharacterSelect");
            }
        }

        /// <summary>
        /// Converts each stage of a training into a stage info row. Enemies are at most the first
        /// five CharacterIDs, all at the stage's NecessaryPlayerLevel with promotion and evolution
        /// 1. For defeat-count trainings the item list is every drug from the item master;
        /// otherwise it is every exchange cash gift. Each item carries the player's current count.
        /// </summary>
        List<TrialTrainingStageInfo.StageData> ArrangeTrainingStageData(Elsavio.Core.WebApi.Response.Training.Training trainingData)
        {
            List<TrialTrainingStageInfo.StageData> stageData = new List<TrialTrainingStageInfo.StageData>();

            for (int i = 0, max = trainingData.Stages.Length; i < max; i++)
            {
                var stage = trainingData.Stages[i];
                TrialTrainingStageInfo.StageData data = new TrialTrainingStageInfo.StageData();
                List<BattleCharacter> enemyList = new List<BattleCharacter>();
                List<PossessionObject> itemList = new List<PossessionObject>();

                data.StageID = stage.ID;
                data.Name = trainingData.TextKey;
                data.Level = stage.Level;
                data.NecessaryPlayerLevel = stage.NecessaryPlayerLevel;
                data.IsOpen = stage.IsOpen;
                data.NecessaryPlayerLevel = stage.NecessaryPlayerLevel;
                data.Score = (int)stage.Score;
                data.CharacterExpCoefficient = stage.CharacterExpCoefficient;
                data.GoldCoefficient = stage.GoldCoefficient;

                // Caps the enemy preview at five; for example, seven IDs show the first five.
                for (int j = 0, max2 = Mathf.Min(5, stage.CharacterIDs.Length); j < max2; j++)
                {
                    BattleCharacter enemy = new BattleCharacter();
                    enemy.CharacterID = stage.CharacterIDs[j];
                    enemy.Level = stage.NecessaryPlayerLevel;
                    enemy.PromotionLevel = 1;
                    enemy.EvolutionLevel = 1;
                    enemyList.Add(enemy);
                }

                if (trainingData.Type == Elsavio.Core.Game.Training.TrainingType.DefeatingNum)
                {
                    Drug[] drugList = GlobalContainer.MasterManager.ItemMaster.GetDrugs();
                    foreach(var drug in drugList)
                    {
                        PossessionObject item = new PossessionObject();
                        item.TextKey = drug.TextKey;
                        item.ID = drug.ID;
                        item.Category = Elsavio.Core.Game.Item.Category.CONSUMABLE;
                        item.PossessingNum = ItemListManager.Instance.GetItemCount(drug.ID);
                        itemList.Add(item);
                    }
                    data.Description = GlobalContainer.LocalizationManager.GetText("UI.Heading.MaxDefeatNum");
                }
                else
                {
                    Elsavio.Core.WebApi.Response.Master.ExchangeCashGift[] exchangeCashGifts = GlobalContainer.MasterManager.ItemMaster.GetExchangeCashGifts();
                    foreach (var gift in exchangeCashGifts)
                    {
                        PossessionObject item = new PossessionObject();
                        item.TextKey = gift.TextKey;
                        item.ID = gift.ID;
                        item.Category = Elsavio.Core.Game.Item.Category.CONSUMABLE;
                        item.PossessingNum = ItemListManager.Instance.GetItemCount(gift.ID);
                        itemList.Add(item);
                    }
                    data.Description = GlobalContainer.LocalizationManager.GetText("UI.Heading.MaxDamage");
                }

                data.EnemyList = enemyList.ToArray();
                data.ItemList = itemList.ToArray();

                stageData.Add(data);
            }

            return stageData;
        }

        /// <summary>
        /// Copies the panel fields shared by both types; the caller adds the character arrays. A
        /// missing ReopenedAt becomes 0, and the battle limit for training panels is fixed at 2.
        /// </summary>
        TrialTrainingPanel.PanelData SetPanelData(Elsavio.Core.WebApi.Response.Training.Training trainingData)
        {
            TrialTrainingPanel.PanelData data = new TrialTrainingPanel.PanelData();

            data.Name = trainingData.TextKey;
            data.IsOpen = trainingData.IsOpen;
            data.BattleNum = trainingData.BattleNum;
            data.MaxBattleNum = 2;
            data.ReopenedAt = trainingData.ReopenedAt.HasValue ? trainingData.ReopenedAt.Value : 0;

            return data;
        }

        /// <summary>
        /// The title is the training's text key and the description depends only on the training
        /// type. The caller fills in OpenDayOfWeeks.
        /// </summary>
        NotOpenModal.StageData SetNotOpenData(Elsavio.Core.WebApi.Response.Training.Training trainingData)
        {
            NotOpenModal.StageData notOpenData = new NotOpenModal.StageData();
            notOpenData.Title = trainingData.TextKey;
            if (trainingData.Type == Elsavio.Core.Game.Training.TrainingType.DefeatingNum)
            {
                notOpenData.Description = GlobalContainer.LocalizationManager.GetText("UI.Alert.DefeatNumStage");
            }
            else {
                notOpenData.Description = GlobalContainer.LocalizationManager.GetText("UI.Alert.MaxDamageStage");
            }

            return notOpenData;
        }
    }
}
