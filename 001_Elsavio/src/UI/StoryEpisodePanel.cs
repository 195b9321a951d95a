/*
 * Builds and animates one story episode map. SetEpisodeMap records each stage button's position
 * through Init, works out which stages count as passed and picks the stage where the character
 * stands. It also reads one-shot UILoading query values to tell whether a new stage, a main stage
 * or the whole episode has just been cleared. The character and boss sprites are loaded
 * asynchronously and placed on the recorded positions, and results go out through the public
 * Subjects, some after short delays. Clicking a stage, directly or through GoToNextStage, walks
 * the character to it one stage at a time. SetEpisodeMap must run before any click or walk, since
 * it fills stageDataList and the position list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UniRx;
using DG.Tweening;

namespace Elsavio.UI
{
    public class StoryEpisodePanel : MonoBehaviour
    {
        /// <summary>
        /// Emits the data of a clicked stage. This includes the simulated clicks from GoToNextStage
        /// and the reselect done in SetEpisodeMap when the FromCharacterList query is set.
        /// </summary>
        public Subject<StoryStageInfo.StageData> OnStageClicked = new Subject<StoryStageInfo.StageData>();
        public Subject<StoryStageInfo.StageData> OnReturnStage = new Subject<StoryStageInfo.StageData>();
        /// <summary>
        /// Both episode-clear paths pass the total number of stages, stageDataList.Length.
        /// </summary>
        public Subject<int> OnEpisodeClear = new Subject<int>();
        /// <summary>
        /// Carries crntPosition + 1, the 1-based number of the stage the character stands on.
        /// </summary>
        public Subject<int> OnFirstClearMainStage = new Subject<int>();
        public Subject<bool> OnClearNewStage = new Subject<bool>();
        /// <summary>
        /// The flag is true when a main stage or the whole episode was just cleared.
        /// </summary>
        public Subject<bool> OnCreateCharacter = new Subject<bool>();
        public Subject<bool> OnStartDefeatEffect = new Subject<bool>();

        /// <summary>
        /// Zero or less means no walking character: clicks only emit OnStageClicked, and
        /// SetEpisodeMap sends its events without loading a sprite.
        /// </summary>
        [SerializeField] int characterID;
        [SerializeField] GameObject guideArrow;

        [SerializeField] GameObject bossLabel;
        [SerializeField] GameObject notClearObj;

        [SerializeField] GameObject objectWrapper;
        [SerializeField] BtnStage[] btnStageList;
        [SerializeField] GameObject notOpenText;
        public GameObject PageWrapper;
        public GameObject PageLeft;
        public GameObject PageRight;

        /// <summary>
        /// crntPosition is the last stage the character reached and targetPosition the stage it
        /// heads to. -1 means not yet chosen, which lets SetEpisodeMap set them only at the first
        /// matching stage.
        /// </summary>
        int crntPosition = -1;
        int targetPosition = -1;
        /// <summary>
        /// Scale applied to the loaded sprites; the sign of the character's x scale sets which way
        /// it faces.
        /// </summary>
        int characterSize = 24;
        /// <summary>
        /// Alpha driven by the boss defeat tween. As a field it keeps its last value, so a later
        /// tween starts from where the previous one ended.
        /// </summary>
        float defeatAlpha = 1f;

        StoryStageInfo.StageData[] stageDataList;
        GameObject character;
        GameObject boss;
        uint bossCharacterID;
        byte bossSkinLevel;

        bool isFirstClearMainStage = false;
        bool isClearNewStage = false;
        bool isClearEpisode = false;

        SkeletonAnimation characterSkeleton;
        SkeletonAnimation bossSkeleton;

        /// <summary>
        /// Button positions in objectWrapper's local space, in btnStageList order, so stage i maps
        /// to entry i. The last entry is where the boss stands.
        /// </summary>
        List<Vector2> stagePositionList = new List<Vector2>();

        /// <summary>
        /// Records each button's position and wires its click and sound events. SetEpisodeMap calls
        /// it before anything reads stagePositionList.
        /// </summary>
        void Init()
        {
            for(int i = 0, l = btnStageList.Length; i < l; i++)
            {
                // Copy of i for the closures: a C# for-loop variable is shared by all iterations,
                // so capturing i directly would see its final value.
                int tmp = i;
                Vector3 v = objectWrapper.transform.InverseTransformPoint(btnStageList[i].transform.position);

                btnStageList[tmp].OnEnableClick.Subscribe((index) => {
                    OnStageClicked.OnNext(stageDataList[index]);
                    // The index passed in comes from the button id set in SetEpisodeMap. The walk
                    // is skipped when the clicked stage is already the destination.
                    if (characterID > 0 && tmp != targetPosition)
                    {
                        StartMoveCharacter(tmp);
                    }
                });
                btnStageList[tmp].OnPlaySE.Subscribe(_ => {
                    SoundController.Instance.PlaySE((uint)ConstantSE.SE.BTN_067);
                });
                stagePositionList.Add(v);
            }
        }

        /// <summary>
        /// Loads the character prefab and places it at targetPosition, or at stage 0 if none was
        /// chosen. When isInit is true, it emits the setup events 0.1 s later. ShowMapObject
        /// reloads with isInit false, so those events are not sent again.
        /// </summary>
        void CreateCharacter(bool isInit)
        {
            GlobalContainer.AssetBundleManager.LoadAsyncFromCharacterPrefab<GameObject>((uint)characterID, "UICharacter")
                .Do(c => {
                    character = GameObject.Instantiate(c) as GameObject;
                    character.name = "EpisodeCharacter";

                    characterSkeleton = character.GetComponent<SkeletonAnimation>();

                    character.transform.SetParent(objectWrapper.transform);
                    // Negative x is the orientation MoveCharacter uses for stages further right
                    // and restores on arrival.
                    character.transform.localScale = new Vector3(-characterSize, characterSize, characterSize);
                    if (targetPosition < 0)
                    {
                        crntPosition = 0;
                        character.transform.localPosition = stagePositionList[0];
                    }
                    else
                    {
                        crntPosition = targetPosition;
                        character.transform.localPosition = stagePositionList[targetPosition];
                    }

                    // Order 2 draws the character above the standing boss (1) and below the
                    // defeat-effect boss (3).
                    character.GetComponent<MeshRenderer>().sortingOrder = 2;

                    if (isInit)
                    {
                        TweenNull.Add(gameObject, 0.1f)
                            .Then(() => {
                                OnCreateCharacter.OnNext(isFirstClearMainStage || isClearEpisode);
                                if (isFirstClearMainStage)
                                {
                                    // OnClearNewStage is sent only from this path, so it never
                                    // fires when characterID is zero or less.
                                    OnFirstClearMainStage.OnNext(crntPosition + 1);
                                }
                                if (isClearNewStage)
                                {
                                    OnClearNewStage.OnNext(isFirstClearMainStage);
                                }
                            });
                    }
                }).Subscribe(_ => {});
        }

        /// <summary>
        /// Loads the boss prefab and stands it on the last stage. The skin "step" plus the level is
        /// applied only for a level above zero; e.g. level 2 gives "step2".
        /// </summary>
        void CreateBoss()
        {
            GlobalContainer.AssetBundleManager.LoadAsyncFromCharacterPrefab<GameObject>(bossCharacterID, "UICharacter")
                .Do(c => {
                    boss = GameObject.Instantiate(c) as GameObject;
                    boss.name = "EpisodeBoss";

                    bossSkeleton = boss.GetComponent<SkeletonAnimation>();
                    if (bossSkinLevel > 0)
                    {
                        bossSkeleton.skeleton.SetSkin("step" + bossSkinLevel);
                        // Resets the slots to the new skin's setup pose after the skin change.
                        bossSkeleton.skeleton.SetSlotsToSetupPose ();
                    }

                    boss.transform.SetParent(objectWrapper.transform);
                    boss.transform.localScale = new Vector3(characterSize, characterSize, characterSize);
                    boss.transform.localPosition = stagePositionList[stagePositionList.Count - 1];

                    boss.GetComponent<MeshRenderer>().sortingOrder = 1;
                }).Subscribe(_ => {});
        }

        /// <summary>
        /// Creates a separate boss instance, not the boss field, drawn above everything at the last
        /// stage. It plays the non-looping "dead" animation and fades while shaking, then reports
        /// the episode clear.
        /// </summary>
        void StartBossDefeatEffect()
        {
            OnStartDefeatEffect.OnNext(true);
            GlobalContainer.AssetBundleManager.LoadAsyncFromCharacterPrefab<GameObject>(bossCharacterID, "UICharacter")
                .Do(c => {
                    GameObject boss = GameObject.Instantiate(c) as GameObject;
                    SkeletonAnimation skeletonAnimation = boss.GetComponent<SkeletonAnimation>();

                    boss.transform.SetParent(objectWrapper.transform);
                    boss.transform.localScale = new Vector3(characterSize, characterSize, characterSize);
                    boss.transform.localPosition = stagePositionList[stagePositionList.Count - 1];
                    boss.GetComponent<MeshRenderer>().sortingOrder = 3;
                    skeletonAnimation.state.SetAnimation(0, "dead", false);

                    if (bossSkinLevel > 0)
                    {
                        skeletonAnimation = boss.GetComponent<SkeletonAnimation>();
                        skeletonAnimation.skeleton.SetSkin("step" + bossSkinLevel);
                    }

                    // Tweens defeatAlpha to 0 over 5 seconds with a cubic ease-in, so the fade
                    // starts slowly and speeds up near the end.
                    DOTween.To(() => defeatAlpha, (a) => defeatAlpha = a, 0f, 5f)
                        .SetEase(Ease.InCubic)
                        .OnUpdate(()
                        =>
                        {
                            Vector2 v = stagePositionList[stagePositionList.Count - 1];
                            // Shakes the boss sideways: the parity of the alpha in hundredths
                            // picks the side. E.g. alpha 0.57 gives 57, which is odd, so x - 2;
                            // 0.56 gives x + 2.
                            v.x = ((int)(defeatAlpha * 100)) % 2 != 0 ? v.x - 2f : v.x + 2f;
                            boss.transform.localPosition = v;
                            skeletonAnimation.skeleton.a = defeatAlpha;
                        })
                        .OnComplete(()
                        =>
                        {
                            // Fires only after the whole 5-second fade.
                            OnEpisodeClear.OnNext(stageDataList.Length);
                        });
                    // Starting alpha of 0.5, replaced by defeatAlpha at the first tween update.
                    skeletonAnimation.skeleton.a = 0.5f;
                }).Subscribe(_ => {});
        }

        /// <summary>
        /// Starts a walk toward target. When the character is already running and turns back,
        /// crntPosition is first shifted one stage, so the first waypoint is the stage it just
        /// left. E.g. walking left from stage 4 toward 3 (x scale positive), a click on stage 6
        /// gives direction 1 and crntPosition 3, and the walk goes 4, 5, 6.
        /// </summary>
        void StartMoveCharacter(int target)
        {
            // Nothing to do when standing still on the target.
            if(target == crntPosition && characterSkeleton.AnimationName != "run")
            {
                return;
            }
            // A target equal to crntPosition, possible only while running, gives -1. The branch
            // below then raises crntPosition so the walk heads back to that stage.
            int direction = ((target - crntPosition) <= 0) ? -1 : 1;
            if (characterSkeleton.AnimationName != "run")
            {
                characterSkeleton.state.SetAnimation(0, "run", true);
            }

            if (direction > 0)
            {
                if (character.transform.localScale.x > 0 && characterSkeleton.AnimationName == "run")
                {
                    crntPosition -= direction;
                }
            }
            else if((character.transform.localScale.x < 0 && target < targetPosition) ||
                    (target > targetPosition && crntPosition <= target))
            {
                if (characterSkeleton.AnimationName == "run")
                {
                    crntPosition -= direction;
                }
            }

            targetPosition = target;
            MoveCharacter(direction);
        }

        /// <summary>
        /// Walks one stage at a time, chaining itself from each tween's completion until
        /// crntPosition reaches targetPosition, then switches to idle. crntPosition + direction
        /// must be a valid stage index.
        /// </summary>
        void MoveCharacter(int direction)
        {
            float distance = Vector2.Distance(character.transform.localPosition, stagePositionList[crntPosition + direction]);
            // Positive x scale when the next waypoint lies at a smaller x, negative otherwise, so
            // the facing follows the walking direction.
            if (character.transform.localPosition.x - stagePositionList[crntPosition + direction].x > 0)
            {
                character.transform.localScale = new Vector2(characterSize, characterSize);
            }
            else
            {
                character.transform.localScale = new Vector2(-characterSize, characterSize);
            }
            // Duration is distance / 200, a constant 200 units per second; e.g. 300 units takes
            // 1.5 s.
            TweenXY.Add(character, distance / 200, stagePositionList[crntPosition + direction])
                .Then(() => {
                    crntPosition = crntPosition + direction;
                    if (crntPosition != targetPosition)
                    {
                        MoveCharacter(direction);
                    }
                    else
                    {
                        characterSkeleton.state.SetAnimation(0, "idle", true);
                        // Restores the negative x scale the character was created with.
                        character.transform.localScale = new Vector2(-characterSize, characterSize);
                    }
                });
        }

        /// <summary>
        /// stageID names the stage to focus. playerStageDataList holds one entry per stage, indexed
        /// like btnStageList, so it needs at least as many entries as there are buttons.
        /// </summary>
        public void SetEpisodeMap(uint stageID, StoryStageInfo.StageData[] playerStageDataList)
        {
            int playerAchievementLength = playerStageDataList.Length;
            // Init must run before the loop, because the loop reads stagePositionList.
            Init();
            stageDataList = playerStageDataList;

            for(int i = 0, l = btnStageList.Length; i < l; i++ )
            {
                // Computed apart from the stage's own IsOpen; this value is what SetButtonState
                // receives and what the later checks call counted.
                bool isOpen = false;

                if(stageDataList[i].Type == Core.Game.Story.StageType.NormalStage)
                {
                    // A normal stage counts once either of the next two stages is open. E.g. with
                    // 6 stages, stage 3 checks stages 4 and 5, while the last stage has no
                    // successor and never counts.
                    if (i < playerAchievementLength - 1 && stageDataList[i + 1].IsOpen || i < playerAchievementLength - 2 && stageDataList[i + 2].IsOpen)
                        isOpen = true;
                }
                else
                {
                    // Other stage types count only when open and ranked above zero.
                    if (stageDataList[i].IsOpen && stageDataList[i].Rank > 0)
                        isOpen = true;
                }

                btnStageList[i].id = i;
                btnStageList[i].SetButtonState(isOpen, stageDataList[i]);

                // The starting stage is the first one that matches stageID, is open but not
                // counted, or is the ranked last stage. Later matches leave crntPosition
                // unchanged.
                if (stageID == stageDataList[i].StageID || (stageDataList[i].IsOpen && !isOpen) || (i == playerAchievementLength - 1 && stageDataList[i].Rank > 0))
                {
                    if (crntPosition < 0)
                    {
                        crntPosition = i;
                        targetPosition = i;

                        // Only moves a character that is already loaded; on first setup character
                        // is still null, because CreateCharacter runs after the loop.
                        if (characterID > 0 && character != null)
                        {
                            character.transform.localPosition = stagePositionList[i];
                        }
                    }

                    if (stageID == stageDataList[i].StageID)
                    {
                        // The query values decide between reselecting the stage and sending it
                        // through OnReturnStage. Only the ReturnBattleCharacterSelect query is
                        // removed here.
                        if (UILoading.Instance.GetQuery("FromCharacterList") > 0)
                        {
                            OnStageClicked.OnNext(stageDataList[i]);
                        }
                        else if (UILoading.Instance.GetQuery("ReturnBattleCharacterSelect") > 0)
                        {
                            OnReturnStage.OnNext(stageDataList[i]);
                            UILoading.Instance.RemoveQuery("ReturnBattleCharacterSelect");
                        }
                    }
                }

                // Puts the guide arrow 80 units below the first open stage that is not counted,
                // once the tutorial reaches Step31. The activeSelf check keeps it on that first
                // stage.
                if (!guideArrow.activeSelf && stageDataList[i].IsOpen && !isOpen && PlayerInfo.Instance.GetTutorialStep() >= TutorialStep.Step31)
                {
                    Vector2 v = stagePositionList[i];
                    v.y -= 80;
                    guideArrow.transform.localPosition = v;
                    guideArrow.SetActive(true);
                }

                // On the last stage, a counted stage hides the boss label; otherwise notClearObj
                // is shown.
                if (i == playerAchievementLength - 1)
                {
                    if (isOpen)
                    {
                        if (bossLabel != null)
                        {
                            bossLabel.SetActive(false);
                        }
                    }
                    else if (notClearObj != null)
                    {
                        notClearObj.SetActive(true);
                    }
                }

                // The query holds a stage ID. It is removed only when that stage counts, so a
                // match on an uncounted stage leaves it for a later call.
                if (UILoading.Instance.GetQuery("IsChallengeNewStage") == (int)stageDataList[i].StageID)
                {
                    if (isOpen)
                    {
                        // isClearNewStage excludes back-story stages and needs a tutorial step
                        // beyond Step31. isFirstClearMainStage is set for every type except normal
                        // stages.
                        if (stageDataList[i].Type != Core.Game.Story.StageType.BackStoryStage && PlayerInfo.Instance.GetTutorialStep() > TutorialStep.Step31)
                        {
                            isClearNewStage = true;
                        }

                        if (stageDataList[i].Type != Core.Game.Story.StageType.NormalStage)
                        {
                            isFirstClearMainStage = true;
                            GlobalContainer.AdvertisingManager.TrackStoryStageClear(stageDataList[i].StageID);
                        }

                        UILoading.Instance.RemoveQuery("IsChallengeNewStage");
                    }
                }

                if(i == playerAchievementLength - 1)
                {
                    if(stageDataList[i].Type == Core.Game.Story.StageType.BossStage && bossLabel != null)
                    {
                        // If several enemies are bosses, the last one in EnemyList supplies the ID
                        // and skin level.
                        foreach(Core.WebApi.Response.Battle.BattleCharacter data in stageDataList[i].EnemyList)
                        {
                            if(data.IsBoss)
                            {
                                Core.WebApi.Response.Master.Character characterMasterData = GlobalContainer.MasterManager.CharacterMaster.Get(data.CharacterID);
                                Core.Game.Character.CharacterTagSet tag = new Core.Game.Character.CharacterTagSet(characterMasterData.TagFlags);
                                bool isdeca = tag.IsDeca;

                                // The skin level comes from the boss's evolution level and its
                                // IsDeca tag.
                                Core.Game.Character.Skin skin = new Core.Game.Character.Skin(data.EvolutionLevel, isdeca);
                                byte skinLevel = skin.GetSkinLevel();

                                bossCharacterID = data.CharacterID;
                                bossSkinLevel = skinLevel;
                            }
                        }

                        // The standing boss appears only while the last stage does not count.
                        if (!isOpen && bossCharacterID > 0)
                        {
                            CreateBoss();
                        }
                    }
                }

                // The map objects stay hidden until ShowMapObject is called.
                HideMapObject();
            }

            // The episode counts as cleared only when the character stands on the last stage, the
            // IsChallengeFinalStage query holds that stage's ID, and that stage has a rank. The
            // query is removed once handled.
            if(crntPosition == playerAchievementLength - 1 && UILoading.Instance.GetQuery("IsChallengeFinalStage") == (int)stageDataList[playerAchievementLength - 1].StageID)
            {
                if (stageDataList[playerAchievementLength - 1].Rank > 0)
                {
                    isClearEpisode = true;
                    // With a boss, OnEpisodeClear waits for the 5-second defeat effect; without
                    // one it fires after 0.1 s.
                    if (bossCharacterID > 0)
                    {
                        StartBossDefeatEffect();
                    }
                    else
                    {
                        TweenNull.Add(gameObject, 0.1f)
                            .Then(() => {
                                OnEpisodeClear.OnNext(stageDataList.Length);
                            });
                    }
                    GlobalContainer.AdvertisingManager.TrackStoryStageClear(stageDataList[playerAchievementLength - 1].StageID);
                    UILoading.Instance.RemoveQuery("IsChallengeFinalStage");
                }
            }

            // Without a character, OnCreateCharacter fires at once and OnFirstClearMainStage after
            // 0.1 s. With a character, CreateCharacter sends these after loading.
            if (characterID > 0)
            {
                CreateCharacter(true);
            }
            else
            {
                OnCreateCharacter.OnNext(isFirstClearMainStage || isClearEpisode);
                if (isFirstClearMainStage)
                {
                    TweenNull.Add(gameObject, 0.1f)
                        .Then(() => {
                            OnFirstClearMainStage.OnNext(crntPosition + 1);
                        });
                }
            }
        }

        /// <summary>
        /// Simulates a click on the stage after crntPosition 0.5 s later, through the Init
        /// subscription, so OnStageClicked fires and the character walks there. Nothing happens on
        /// the last stage.
        /// </summary>
        public void GoToNextStage()
        {
            if(crntPosition < (stageDataList.Length - 1))
            {
                int pos = crntPosition + 1;

                TweenNull.Add(gameObject, 0.5f)
                    .Then(() => {
                        btnStageList[pos].OnEnableClick.OnNext(pos);
                        SoundController.Instance.PlaySE((uint)ConstantSE.SE.BTN_067);
                    });
            }
        }

        /// <summary>
        /// Shows the map, first reloading the character or boss if its skeleton has lost its data
        /// asset. The character comes back at targetPosition, without the setup events.
        /// </summary>
        public void ShowMapObject()
        {
            if(characterSkeleton != null && characterSkeleton.skeletonDataAsset == null)
            {
                GameObject.Destroy(character);
                CreateCharacter(false);
            }

            if(bossSkeleton != null && bossSkeleton.skeletonDataAsset == null)
            {
                GameObject.Destroy(boss);
                CreateBoss();
            }

            objectWrapper.SetActive(true);
        }

        /// <summary>
        /// Shows the not-open text and, when it is assigned, notClearObj.
        /// </summary>
        public void ShowNotOpen()
        {
            notOpenText.SetActive(true);
            if(notClearObj != null)
            {
                notClearObj.SetActive(true);
            }
        }

        /// <summary>
        /// Hides the map objects and the not-open text together.
        /// </summary>
        public void HideMapObject()
        {
            objectWrapper.SetActive(false);
            notOpenText.SetActive(false);
        }
    }
}
