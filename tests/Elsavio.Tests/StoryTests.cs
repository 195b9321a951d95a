/*
 * Drives the story, training and trial screens against canned server answers and follows each one
 * until a battle is requested. Serve and ServeStory load the answers and sign in. OpenStory and
 * StartBattle carry a test through the story select screen and the party picker. Each test then
 * checks what the screens show, which modal a tap opens, and what Transition holds for the battle.
 * A test ends by waiting on the flag from Serve, which turns true once "BattleScene" loads.
 */
using System;
using System.Linq;
using Elsavio.BattleScene.Bridge;
using Elsavio.Core.Game.Battle;
using Elsavio.Master;
using Elsavio.UI;
using Elsavio.UI.GameStory;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Elsavio.Tests.Harness;

namespace Elsavio.Tests
{
    public class StoryTests
    {
        /// <summary>
        /// Counts only components whose GameObject is active in the hierarchy. A piece or toggle
        /// whose parent is hidden is left out, so the array matches what a player could tap.
        /// </summary>
        private static T[] Active<T>() where T : Component
        {
            return All<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();
        }

        /// <summary>
        /// What Login would have left: the session, the masters (two characters, a two-line game story),
        /// the player's status, characters and inventory; and "BattleScene" as a bare scene, so a test sees
        /// the battle requested but not run. Returns a flag set when the battle scene loads.
        /// </summary>
        private static Func<bool> Serve(Harness h)
        {
            h.Answer("Master/GameStoryMaster", "{'MasterVersion': 'm1', 'GameStories': [{'ID': 5, 'Messages': [{'TextKey': 'Line1'}, {'TextKey': 'Line2'}]}]}")
                .Answer("PlayerStatus/Get", "{'PlayerID': 7, 'Level': 30, 'TutorialStep': 50}")
                .Answer("Character/List", "{'PlayerCharacters': [{'ID': 11, 'CharacterID': 101}, {'ID': 12, 'CharacterID': 102}]}")
                .Answer("Inventory/Get", "{'PossessionObjects': []}");
            // The answers above must be registered before sign-in, because SignInWithMasters is
            // what reads them.
            return h.SignInWithMasters();
        }

        /// <summary>Two chapters; the second (the present one) holds episode 201 (no opening story, 2 stars) and 202 (opening story 5, no stars).</summary>
        private static void ServeStory(Harness h)
        {
            // Composite format: {0} is the stage ID (also used in its text key), {1} its No, {2}
            // IsOpen and {3} Rank. Doubled braces stay as literal JSON braces. With the calls
            // below, 2011 is open with rank 3, 2012 is open with rank 0, and 2013 is closed. The
            // map test reads these as cleared, not cleared, and locked.
            const string stage = "{{'ID': {0}, 'EpisodeID': 201, 'TextKey': 'Stage{0}', 'No': {1}, 'StoryCategory': 'NormalStory', 'Type': 'BossStage', 'IsOpen': {2}, 'Rank': {3}, 'Battle': {{'Waves': [{{'BattleCharacters': [{{'CharacterID': 102}}]}}], 'DroppablePossessionObjects': []}}}}";
            // Chapter 1 is open and cleared; chapter 2 is open but not cleared, and the select
            // screen opens on it. Episode 201 carries NormalRank 2, which the map shows as the
            // current achievement. Episode 202's GameStoryID 5 points at the two-line story in the
            // master from Serve.
            h.Answer("Story/ChapterList", "{'StoryChapters': [{'ID': 1, 'TextKey': 'Chapter1', 'No': 1, 'NormalStoryIsOpen': true, 'NormalStoryIsClear': true, 'Episodes': []},"
                    + " {'ID': 2, 'TextKey': 'Chapter2', 'No': 2, 'NormalStoryIsOpen': true, 'Episodes': [{'ID': 201, 'TextKey': 'Ep201', 'No': 1, 'NormalStoryIsOpen': true, 'NormalRank': 2, 'GameStoryID': 0},"
                    + " {'ID': 202, 'TextKey': 'Ep202', 'No': 2, 'NormalStoryIsOpen': true, 'GameStoryID': 5}]}]}")
                .Answer("Story/Episode", "{'StoryEpisode': {'ID': 201, 'Stages': [" + string.Format(stage, 2011, 1, "true", 3) + ", " + string.Format(stage, 2012, 2, "true", 0) + ", " + string.Format(stage, 2013, 3, "false", 0) + "]}}")
                .Answer("Story/ConfirmEpisodeOpeningStory", "{'HasConfirmedOpeningStory': false}");
        }

        private static StoryEpisodePiece[] OpenStory()
        {
            SceneManager.LoadScene("Story");
            var select = Shown<StorySelect>();
            // Waiting for chapter 2's name means the chapter list has been answered and shown.
            RunUntil(() => Part<Text>(select, "txtChapterName").text == "Chapter2.Name");
            // One more frame lets the episode pieces activate. Without it, Active could return an
            // empty or partial array, and callers index it directly: [0] is episode 201 and [1] is
            // 202.
            EngineLoop.RunFrame();
            return Active<StoryEpisodePiece>();
        }

        /// <summary>Ticks the party's characters by name (the story-skip toggle too, if named), starts, and returns the characters offered.</summary>
        private static string[] StartBattle(params string[] toggles)
        {
            var select = BattleCharacterSelect.Instance;
            // Waits until the panel is up and every requested toggle is active, so the Single
            // lookups below find their toggle.
            RunUntil(() => Part(select, "panel").activeSelf && toggles.All(n => Active<Toggle>().Any(t => t.name == n)));
            // The offered names are read before any tap, and the story-skip toggle is left out.
            // The result lists only the characters the picker offers.
            var offered = Active<Toggle>().Where(t => t.name != "toggleStorySkip").Select(t => t.name).ToArray();
            foreach (var name in toggles)
            {
                // Single throws if two active toggles share the name, so a duplicate character in
                // the picker fails the test here.
                Tap(Active<Toggle>().Single(t => t.name == name));
            }
            Tap(Part<BtnCommon>(select, "btnStartBattle"));
            return offered;
        }

        [Fact]
        public void StoryShowsChaptersOpensTheEpisodeMapAndStartsTheStageWithTheParty()
        {
            using (var h = new Harness())
            {
                var battle = Serve(h);
                ServeStory(h);
                OpenStory();
                var select = Find<StorySelect>();
                // Steps back to chapter 1 and forward again, so the episode pieces found next
                // belong to chapter 2 once more.
                Tap(Part<BtnCommon>(select, "btnPrevChapter"));
                Assert.Equal("Chapter1.Name", Part<Text>(select, "txtChapterName").text);
                Tap(Part<BtnCommon>(select, "btnNextChapter"));
                Tap(Part<BtnCommon>(Active<StoryEpisodePiece>()[0], "btnEpisode"));

                var map = Shown<StoryMap>();
                // The rank 2 from the chapter list shows only after the Story/Episode answer
                // arrives, so this wait also orders the request check that follows.
                RunUntil(() => Part<Text>(map, "txtCurrentNormalAchievement").text == "2");
                Assert.Equal("201", h.Requests("Story/Episode").Single().Field("EpisodeID"));
                RunUntil(() => Part<Text>(map, "txtEpisodeTitle").text == "Ep201.Name");
                // Episode 202 follows 201 in the chapter, so the map offers a right arrow.
                Assert.True(Part(map, "btnRight").activeSelf);
                // With three stages, the expected maximum is 9 and the steps are 3, 6 and 9.
                Assert.Equal("9", Part<Text>(map, "txtMaxNormalAchievement").text);
                Assert.Equal(new[] { "3", "6", "9" }, Enumerable.Range(0, 3).Select(i => Part<Text>(map, "txtNormalAchievementList" + i).text));
                var stages = Active<BtnStage>();
                Assert.Equal(new[] { true, false, false }, stages.Select(s => Part(s, "clearMark").activeSelf));
                Assert.Equal(new[] { false, false, true }, stages.Select(s => Part(s, "lockMark").activeSelf));

                // stages[1] is stage 2012, the open stage with no rank.
                Tap(stages[1]);
                var info = Shown<StoryStageInfo>();
                Assert.Equal("Stage2012.Name", Part<Text>(info, "txtStageName").text);
                Tap(Part<BtnCommon>(info, "btnBattle"));
                // Imp.Name is expected to be the picker's name for CharacterID 102, held as player
                // character 12. The skip toggle sets IsStorySkip.
                StartBattle("Imp.Name", "toggleStorySkip");

                Assert.Equal(BattleCategory.Story, Transition.Category);
                Assert.Equal(2012u, Transition.ID);
                Assert.Equal(new uint[] { 12 }, Transition.PlayerCharacterIDs);
                Assert.True(Transition.IsStorySkip);
                // The chosen party is remembered per episode under a key ending in the episode ID,
                // here 201.
                Assert.Equal(new uint[] { 12 }, BattleCharacterSelect.Instance.GetDefaultCharacter("DefaultNormalStoryBattleCharacter201"));
                RunUntil(battle);
            }
        }

        [Fact]
        public void AnUnconfirmedOpeningStoryIsConfirmedAndPlaysItsLinesUntilSkipReturnsAndTheProloguePlaysItAgain()
        {
            using (var h = new Harness())
            {
                Serve(h);
                ServeStory(h);
                // Episode 202 has an opening story, and the confirm answer says it hasn't been
                // seen. So tapping it plays the story instead of opening the map.
                Tap(Part<BtnCommon>(OpenStory()[1], "btnEpisode"));

                var story = Shown<GameStoryController>();
                Assert.Equal("202", h.Requests("Story/ConfirmEpisodeOpeningStory").Single().Field("EpisodeID"));
                var text = Part<Text>(story, "txtMessage");
                RunUntil(() => text.text == "Line1");
                Tap(Part<BtnCommon>(story, "btnNext"));
                Assert.Equal("Line2", text.text);
                // Skipping leaves the story and goes back to the "Story" scene, which then opens
                // episode 202's map.
                Find<TopContainer>().OnClickSkipButton();
                RunUntil(() => SceneManager.GetActiveScene().name == "Story");

                // Once seen, the episode's map shows, and its prologue button plays the story again.
                h.Answer("Story/ConfirmEpisodeOpeningStory", "{'HasConfirmedOpeningStory': true}");
                // From here the confirm answer reports the story as seen, so the map shows.
                var map = Shown<StoryMap>();
                RunUntil(() => Part<Text>(map, "txtEpisodeTitle").text == "Ep202.Name");
                Tap(Part<BtnCommon>(map, "btnPrologue"));
                RunUntil(() => Part<Text>(Shown<GameStoryController>(), "txtMessage").text == "Line1");
            }
        }

        /// <summary>
        /// Builds one training entry with a single open, level-1 stage that lists CharacterID 102.
        /// For example, ("Training.Damage", "Damage", Friday, true, 0, 302) gives a damage training
        /// open on Fridays whose stage is 302.
        /// </summary>
        private static string Training(string key, string type, DayOfWeek day, bool open, int battleNum, uint stageID)
        {
            return string.Format("{{'TextKey': '{0}', 'Type': '{1}', 'OpenDayOfWeeks': ['{2}'], 'IsOpen': {3}, 'BattleNum': {4}, 'Stages': [{{'ID': {5}, 'Level': 1, 'IsOpen': true, 'CharacterIDs': [102]}}]}}",
                key, type, day, open ? "true" : "false", battleNum, stageID);
        }

        [Fact]
        public void TrainingShowsTodaysTrainingsRefusesAtTheCapOpensClosedOnesAsNotOpenAndStartsABattle()
        {
            using (var h = new Harness())
            {
                var battle = Serve(h);
                // The damage panel, when closed with no damage training opening next (the day turns at 05:00), previews the first damage training.
                var next = DateTime.Now.Hour >= 5 ? DateTime.Today.AddDays(1).DayOfWeek : DateTime.Today.DayOfWeek;
                var other = Training("Training.Other", "DefeatingNum", next, false, 0, 300);
                // The damage training opens the day after next, so no damage training opens on the
                // next game day. damageOpen decides whether the damage panel is open or only a
                // preview. The three copies of the closed defeat training on the next day fill the
                // list.
                Func<bool, string> list = damageOpen => "{'Trainings': [" + Training("Training.Defeat", "DefeatingNum", DateTime.Today.DayOfWeek, true, 2, 301)
                    + ", " + other + ", " + other + ", " + other + ", " + Training("Training.Damage", "Damage", (DayOfWeek)(((int)next + 1) % 7), damageOpen, 0, 302) + "]}";
                h.Answer("Training/List", list(true));
                SceneManager.LoadScene("Training");
                var panels = Shown<TrainingController>().GetComponentsInChildren<TrialTrainingPanel>();
                RunUntil(() => Part<Text>(panels[1], "txtName").text == "Training.Damage.Name");
                Assert.Equal("Training.Defeat.Name", Part<Text>(panels[0], "txtName").text);
                // With BattleNum 2, the defeat training is at its cap. The panel shows that as
                // 0/2, and the tap below opens the AlertModal instead of stage info.
                Assert.Equal("0/2", Part<Text>(panels[0], "txtRemainNum").text);

                var noChance = Find<AlertModal>();
                Tap(panels[0]);
                Assert.True(noChance.gameObject.activeSelf);
                Tap(panels[1]);
                var info = Shown<TrialTrainingStageInfo>();
                // The stage info needs one frame before its battle button answers a tap.
                EngineLoop.RunFrame();
                Tap(Part<BtnCommon>(info, "btnBattle"));
                StartBattle("Hero.Name");
                Assert.Equal(BattleCategory.Training, Transition.Category);
                Assert.Equal(302u, Transition.ID);
                // Hero.Name is expected to map to player character 11, which holds CharacterID
                // 101.
                Assert.Equal(new uint[] { 11 }, Transition.PlayerCharacterIDs);
                RunUntil(battle);

                // The same list, but the damage training is now closed. Its panel still shows, and
                // tapping it opens the NotOpenModal titled with its name.
                h.Answer("Training/List", list(false));
                SceneManager.LoadScene("Training");
                panels = Shown<TrainingController>().GetComponentsInChildren<TrialTrainingPanel>();
                RunUntil(() => Part<Text>(panels[1], "txtName").text == "Training.Damage.Name");
                Tap(panels[1]);
                Assert.Equal("Training.Damage.Name", Part<Text>(Shown<NotOpenModal>(), "txtStageTitle").text);
            }
        }

        [Fact]
        public void TrialOffersOnlyItsTaggedCharactersAndStartsTheBattleRefusingAtTheCapAndClosedOnes()
        {
            using (var h = new Harness())
            {
                var battle = Serve(h);
                // {0} is the trial number, used in the text key and as the last digit of the stage
                // ID. Trial 1's stage is 401. {1} is IsOpen and {2} is BattleNum. All four trials
                // carry the Demon tag.
                const string trial = "{{'ID': {0}, 'TextKey': 'Trial{0}', 'TagFlags': 'Demon', 'IsOpen': {1}, 'BattleNum': {2}, 'OpenDayOfWeeks': ['Monday'],"
                    + " 'Stages': [{{'ID': 40{0}, 'Level': 1, 'IsOpen': true, 'EnemyCpuCharacters': [{{'CharacterID': 101}}]}}]}}";
                // Trial 1 is open and under its cap, trial 2 is open with BattleNum 5 and is
                // refused, and trials 3 and 4 are closed.
                h.Answer("Trial/List", "{'Trials': [" + string.Join(", ", string.Format(trial, 1, "true", 0), string.Format(trial, 2, "true", 5), string.Format(trial, 3, "false", 0), string.Format(trial, 4, "false", 0)) + "]}");
                SceneManager.LoadScene("Trial");
                var panels = Shown<TrialController>().GetComponentsInChildren<TrialTrainingPanel>();
                // The last panel's name shows only once all four trials are laid out.
                RunUntil(() => Part<Text>(panels[3], "txtName").text == "Trial4.Name");

                Tap(panels[2]);
                Assert.Equal("Trial3.Name", Part<Text>(Shown<NotOpenModal>(), "txtStageTitle").text);
                Tap(panels[1]);
                Assert.True(Find<AlertModal>().gameObject.activeSelf);
                Tap(panels[0]);
                var info = Shown<TrialTrainingStageInfo>();
                EngineLoop.RunFrame();
                Tap(Part<BtnCommon>(info, "btnBattle"));
                // Only Imp.Name is expected in the picker, as the one character matching the
                // trial's tag. Hero.Name is filtered out.
                Assert.Equal(new[] { "Imp.Name" }, StartBattle("Imp.Name"));
                Assert.Equal(BattleCategory.Trial, Transition.Category);
                Assert.Equal(401u, Transition.ID);
                Assert.Equal(new uint[] { 12 }, Transition.PlayerCharacterIDs);
                RunUntil(battle);
            }
        }
    }
}
