/*
 * Drives the arena and event-arena scenes end to end and checks three things: the text the screens
 * show, the requests they post, and the battle transition they start. Each test opens one Harness
 * and registers server answers by endpoint name with Answer. It then signs in through Serve and
 * loads a scene. Before every tap it waits with RunUntil until the screen text proves the data has
 * arrived. Answers must be registered before the load or tap that requests them. The closing-event
 * check relies on a later Answer for the same endpoint taking over from the earlier one.
 */
using System;
using System.Linq;
using Elsavio.BattleScene.Bridge;
using Elsavio.Core.Game.Battle;
using Elsavio.Master;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Elsavio.Tests.Harness;

namespace Elsavio.Tests
{
    public class ArenaTests
    {
        // Scores 1000 + 100 × 5 = 1500 and 500.
        private const string Hero = "{'CharacterID': 101, 'Level': 10, 'HP': 1000, 'Attack': 100}";
        /// <summary>
        /// Has no Attack, so its score is its HP alone. A deck holding both characters totals 1,500
        /// + 500 = 2,000, as the deck test expects.
        /// </summary>
        private const string Imp = "{'CharacterID': 102, 'Level': 4, 'HP': 500}";

        /// <summary>
        /// Current Unix time in whole seconds, truncated to uint. The answers add offsets to it,
        /// such as +125 for the cool-down or +3600 and -1 for the event close, so remaining times
        /// are measured against the real clock.
        /// </summary>
        private static uint Now { get { return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

        /// <summary>
        /// Looks up the Text component that Part finds under the given field name on the owner.
        /// Some labels end in a carriage return, so callers either trim it or compare with it
        /// included.
        /// </summary>
        private static string Text(Component owner, string field)
        {
            return Part<Text>(owner, field).text;
        }

        /// <summary>
        /// What Login would have left: the session, the masters (two characters), the player (100 gems,
        /// VIP 1, the arena's first-access tutorial seen), characters and inventory; "BattleScene" is a
        /// bare scene. Returns a flag set when the battle scene loads.
        /// </summary>
        private static Func<bool> Serve(Harness h)
        {
            // The 100 gems are what both paid resets draw from. VIP level 1 picks the second row
            // of the VIP bonus master that OpenArena answers.
            h.Answer("PlayerStatus/Get", "{'PlayerID': 7, 'Name': 'Me', 'Level': 30, 'TutorialStep': 60, 'TutorialFlags': 1, 'TotalGem': 100, 'VipLevel': 1}")
                .Answer("Character/List", "{'PlayerCharacters': [{'ID': 11, 'CharacterID': 101}, {'ID': 12, 'CharacterID': 102}]}")
                .Answer("Inventory/Get", "{'PossessionObjects': []}");
            return h.SignInWithMasters();
        }

        /// <summary>Rank 12, all 5 battles fought (one paid reset already), cooling down for 125 s, the hero in the deck.</summary>
        private static ArenaController OpenArena(Harness h)
        {
            // The deck is spliced from Hero, and ReopenedAt lies 125 seconds ahead, which is 2 min
            // 5 s. The cool-down therefore reads 02:0x, however many seconds loading takes.
            h.Answer("Arena/GetOwnArenaStatus", "{'PlayerArena': {'Name': 'Me', 'Rank': 12, 'BattleNum': 5, 'BattleNumResetNum': 1, 'ReopenedAt': " + (Now + 125) + ", 'DeckCharacters': [" + Hero + "]}}")
                .Answer("Arena/GetHistories", "{'PlayerArenaHistoryResponse': [{'OpponentPlayerArena': {'Name': 'Rival'}, 'VictoryOrDefeat': 'Win', 'Rank': 12, 'CreatedAt': 1500000000}, {'OpponentPlayerArena': {'Name': 'Old'}, 'VictoryOrDefeat': 'Loss', 'Rank': 20, 'CreatedAt': 1490000000}]}")
                .Answer("Arena/GetOpponentCandidates", "{'OpponentCandidates': [{'Name': 'Foe', 'Level': 9, 'Rank': 11, 'OpponentCandidateNo': 1, 'DeckCharacters': [" + Imp + "]}]}")
                .Answer("VipLevelBonus/MasterData", "[{'ArenaPointBonus': 0}, {'ArenaPointBonus': 0.1}]");
            // The arena's status, history, candidate and VIP requests are answered from the
            // entries registered just above.
            SceneManager.LoadScene("Arena");
            var arena = Shown<ArenaController>();
            // Waits until both answers are applied: rank 12 from the status, and the bonus 10 from
            // the second VIP master row (0.1). Reading earlier could see default labels.
            RunUntil(() => Text(arena, "txtRank") == "12" && Text(arena, "txtMedalBonus") == "10");
            return arena;
        }

        /// <summary>Waits for an active T and lets it start (a tap comes a frame after it shows).</summary>
        private static T Opened<T>() where T : Component
        {
            var shown = Shown<T>();
            EngineLoop.RunFrame();
            return shown;
        }

        /// <summary>Ticks the named characters in the open character select and starts (or saves the deck).</summary>
        private static void Choose(params string[] names)
        {
            var select = BattleCharacterSelect.Instance;
            // The select is a single shared instance; its panel turning active is the signal that
            // it has opened.
            RunUntil(() => Part(select, "panel").activeSelf);
            foreach (var name in names)
            {
                // Toggles are matched by game object name, such as "Hero.Name", among active ones
                // only. Single fails the test when no toggle or more than one matches, rather than
                // ticking the wrong one.
                Tap(All<Toggle>().Single(t => t.gameObject.activeInHierarchy && t.name == name));
            }
            // The same button starts the battle in the fight flow and saves the deck in the deck
            // editor; both tests end their choice with it.
            Tap(Part<BtnCommon>(select, "btnStartBattle"));
        }

        [Fact]
        public void ArenaShowsTheServersStateOffersThePaidResetsTheRankingAndStartsTheBattle()
        {
            using (var h = new Harness())
            {
                var battle = Serve(h);
                // The reset answer leaves 60 gems, which is 100 less the 40 the reset modal asks
                // for, and the test later reads that from PlayerInfo.
                h.Answer("Arena/ResetBattleNum", "{'PlayerStatus': {'PlayerID': 7, 'TotalGem': 60}}")
                    .Answer("Arena/GetRanking", "{'PlayerArena': {'Name': 'Me', 'Rank': 12}, 'TopRankers': [{'Name': 'Top', 'Rank': 1}], 'UpperRankers': [{'Name': 'Foe', 'Rank': 11}]}");
                var arena = OpenArena(h);
                // BattleNum is already at 5, so no battles remain. The cool-down panel is up
                // because ReopenedAt is still in the future.
                Assert.Equal("0", Text(arena, "txtRemainNum"));
                Assert.True(Part(arena, "coolTimePanel").activeSelf);
                Assert.StartsWith("02:0", Text(arena, "txtCoolTime"));
                var panels = All<ArenaPanel>();
                // Only one opponent candidate came back, so only the first of the three panels is
                // active.
                Assert.Equal(new[] { true, false, false }, panels.Select(p => p.gameObject.activeSelf));
                Assert.Equal("Foe", Text(panels[0], "txtName"));
                // The candidate's deck holds Imp alone, so its score is 500; the label's trailing
                // carriage return is trimmed before comparing.
                Assert.Equal("500", Text(panels[0], "txtTotalScore").TrimEnd('\r'));
                var history = Part<ArenaHistoryPiece>(arena, "arenaHistoryPieceList0");
                Assert.True(history.gameObject.activeSelf);
                Assert.Equal("Rival", Text(history, "txtPlayerName"));
                // The first history row shows the newer entry. The up value 8 matches the step
                // from rank 20 in the older entry to rank 12 in this one.
                Assert.Equal("8", Text(history, "txtUpValue"));

                // At the limit a tap offers the paid reset (40 gems after one reset); paying restores the count.
                Tap(panels[0]);
                var reset = Opened<ArenaPlayCountResetModal>();
                Assert.Equal("40", Text(reset, "txtNeedGem"));
                Tap(Part<BtnCommon>(reset, "btnOK"));
                // Waits on the displayed count, not the request. Exactly one reset request must
                // then have gone out, so the tap did not post twice.
                RunUntil(() => Text(arena, "txtRemainNum") == "5");
                Assert.Single(h.Requests("Arena/ResetBattleNum"));
                // 60 matches both the reset answer's TotalGem and 100 less the 40 shown.
                Assert.Equal(60u, PlayerInfo.Instance.HaveGem);

                Tap(Part<BtnCommon>(arena, "btnRecoverCoolTime"));
                // The recovery modal is only opened and read, never confirmed, so no answer is
                // registered for a cool-down recovery.
                var cool = Opened<CoolTimeRecoverModal>();
                Assert.Equal("10", Text(cool, "txtNeedGem"));
                Assert.StartsWith("02:0", Text(cool, "txtCoolTime"));

                Tap(Part<BtnCommon>(arena, "btnRanking"));
                var ranking = Shown<ArenaRankingPanel>();
                // The ranking loads asynchronously. The wait ends when the top rankers list holds
                // the single piece from the answer's TopRankers.
                RunUntil(() => Part(ranking, "topRankersWrapper").GetComponentsInChildren<ArenaRankingPiece>().Length == 1);
                Assert.Equal("Top", Text(Part(ranking, "topRankersWrapper").GetComponentInChildren<ArenaRankingPiece>(), "txtName"));
                Assert.Equal("12", Text(ranking, "txtMyRank"));

                // The count is restored now, so the same tap opens the opponent info instead of
                // the reset modal.
                Tap(panels[0]);
                var info = Opened<ArenaInfo>();
                Assert.Equal("Foe", Text(info, "txtBattlePlayerName"));
                Tap(Part<BtnCommon>(info, "btnFight"));
                // The hero is player character 11 in Character/List, which is why 11 is the only
                // ID handed to the transition.
                Choose("Hero.Name");
                Assert.Equal(BattleCategory.Arena, Transition.Category);
                // The transition ID matches the candidate's OpponentCandidateNo of 1.
                Assert.Equal(1u, Transition.ID);
                Assert.Equal(new uint[] { 11 }, Transition.PlayerCharacterIDs);
                // Ends only once the battle scene has loaded, using the flag Serve returned.
                RunUntil(battle);
            }
        }

        [Fact]
        public void EditingTheArenaDeckPostsTheIdsAndShowsTheSavedDeck()
        {
            using (var h = new Harness())
            {
                // No battle starts here, so the flag Serve returns is not kept.
                Serve(h);
                // The saved deck comes back holding both characters; the screen is expected to
                // show this answer rather than its own selection.
                h.Answer("Arena/ChangeDeck", "{'PlayerArena': {'Name': 'Me', 'DeckCharacters': [" + Hero + ", " + Imp + "]}}");
                var deck = Part<ArenaBattleDeck>(OpenArena(h), "arenaBattleDeck");
                // Before editing, the deck holds the hero alone, and the score is shown with a
                // thousands separator.
                Assert.Equal("1,500", Text(deck, "txtTotalScore").TrimEnd('\r'));
                Tap(Part<BtnCommon>(deck, "btnBattleCharacterEdit"));
                // Only Imp is ticked. The hero is already ticked from the current deck, which is
                // why the posted IDs are 11 and 12.
                Choose("Imp.Name");
                // Compared untrimmed here, so the carriage return is part of the expected text.
                RunUntil(() => Text(deck, "txtTotalScore") == "2,000\r");
                // Each ID is posted as its own PlayerCharacterIDs field, in the order 11, 12.
                Assert.Equal(new[] { "11", "12" }, h.Requests("Arena/ChangeDeck").Single().Fields.Where(f => f.Key == "PlayerCharacterIDs").Select(f => f.Value));
                Assert.True(Part(deck, "battleCharacterList1").activeSelf);
                // Saving closes the select panel; the second deck slot is filled from the answer.
                Assert.False(Part(BattleCharacterSelect.Instance, "panel").activeSelf);
            }
        }

        [Fact]
        public void EventArenaShowsDepartmentsRecoversBPReceivesPointsRanksAndStartsTheBattleUntilItCloses()
        {
            using (var h = new Harness())
            {
                var battle = Serve(h);
                // One deck fragment, the hero in department 1 at rank 5, is spliced into the
                // status, the candidate and the history answers.
                const string deck = "'ArenaEventBattleCaharacter': [{'Department': 1, 'DeckCharacters': [" + Hero + "]}], 'ArenaEventRanks': [{'Department': 1, 'Rank': 5}]";
                // ClosedAt one hour ahead keeps the event open for the first part. Of the three
                // departments, only department 1 carries a current rank and a point rate.
                h.Answer("Notice/MyPage", "{'EventNotices': [{'EventID': 3, 'EventType': 'Arena', 'OpenedAt': 1500000000, 'ClosedAt': " + (Now + 3600) + "}]}")
                    .Answer("ArenaEvent/Index", "{'ArenaEventDepartments': [{'Department': 1, 'RankingID': 31, 'MaxCharacterNum': 3, 'CurrentRank': 4, 'PointPerSecond': 0.5}, {'Department': 2, 'RankingID': 32}, {'Department': 3, 'RankingID': 33}], 'TotalReceivablePoint': 70, 'EventPointVipBonus': 7, 'TotalPointPerSecond': 1}")
                    .Answer("ArenaEvent/GetOwnArenaEventStatus", "{'ArenaEventPlayer': {'LastArenaEventBP': 0, 'LastArenaEventBPUpdatedAt': " + Now + ", 'MaxArenaEventBP': 3, " + deck + "}}")
                    .Answer("ArenaEvent/GetOpponentCandidates", "{'OpponentCandidates': [{'PlayerID': 8, 'Name': 'Foe', 'OpponentCandidateNo': 2, " + deck + "}]}")
                    .Answer("ArenaEvent/GetHistories", "{'ArenaEventPlayerHistoryResponse': [{'ArenaEventPlayer': {" + deck + "}, 'OpponentArenaEventPlayer': {'Name': 'Rival'}, 'VictoryOrDefeat': 'Win', 'AddPoint': 30, 'CreatedAt': 1500000000}]}")
                    .Answer("ArenaEvent/RecoverArenaEventBP", "{'ArenaEventPlayer': {'LastArenaEventBP': 3, 'LastArenaEventBPUpdatedAt': " + Now + ", 'MaxArenaEventBP': 3, " + deck + "}, 'PlayerStatus': {'PlayerID': 7, 'TotalGem': 40}}")
                    .Answer("ArenaEvent/ReceivePoint", "{'ReceivedEventPoint': 70, 'CurrentEventPoint': 70}")
                    .Answer("Player/GetRankingSummary", "{'OwnRanking': {'Rank': 4, 'PlayerStatus': {'ID': 7}}, 'TopRankers': [{'Rank': 1, 'Value': 900, 'PlayerStatus': {'ID': 8, 'Name': 'Top'}}], 'Rivals': []}");
                SceneManager.LoadScene("EventArena");
                var arena = Shown<EventArenaController>();
                // Waits for department 1's rank 4 and the remaining BP of 0, which comes from
                // LastArenaEventBP.
                RunUntil(() => Text(arena, "txtCurrentRankList0") == "4" && Text(arena, "txtRemainNumInTop") == "0");
                // Departments 2 and 3 carry no CurrentRank, so they show "-".
                Assert.Equal(new[] { "4", "-", "-" }, Enumerable.Range(0, 3).Select(i => Text(arena, "txtCurrentRankList" + i)));
                // 1800 matches department 1's PointPerSecond of 0.5 over 3600 seconds.
                Assert.Equal("1800", Text(arena, "txtGetSpeedList0"));
                Assert.Equal("70", Text(arena, "txtUnreceivedEventPoint"));

                // Selecting department 1 requests its candidates and histories; each of those
                // requests must name Department 1.
                Tap(Part<BtnCommon>(arena, "btnDepartmentList0"));
                var panel = Part<EventArenaPanel>(arena, "arenaPanelList0");
                var history = Part<EventArenaHistoryPiece>(arena, "arenaHistoryPieceList0");
                RunUntil(() => Text(panel, "txtName") == "Foe" && history.gameObject.activeSelf);
                Assert.Equal("1", h.Requests("ArenaEvent/GetOpponentCandidates").Single().Field("Department"));
                Assert.Equal("1", h.Requests("ArenaEvent/GetHistories").Single().Field("Department"));
                // The panel's rank is the candidate deck's ArenaEventRanks entry of 5, not the
                // department's CurrentRank of 4.
                Assert.Equal("5", Text(panel, "txtRank"));
                Assert.Equal("30", Text(history, "txtWinValue"));
                Assert.Equal("1,500\r", Text(Part<EventArenaBattleDeck>(arena, "arenaBattleDeck"), "txtTotalScore"));

                // No BP left: a tap opens the recovery, which costs the 60 gems it shows.
                Tap(panel);
                // BP is 0, so tapping the panel opens the recovery modal instead of the opponent
                // info.
                var recover = Opened<EventArenaRecoverModal>();
                Assert.Equal("60", Text(recover, "txtNeedGem"));
                Tap(Part<BtnCommon>(recover, "btnOK"));
                // The recovery answer restores LastArenaEventBP to its maximum of 3, and the label
                // follows.
                RunUntil(() => Text(arena, "txtRemainNum") == "3");
                // The request names the event by the EventID 3 taken from the MyPage notice.
                Assert.Equal("3", h.Requests("ArenaEvent/RecoverArenaEventBP").Single().Field("EventID"));
                // 40 gems is 100 less the 60 the modal showed.
                Assert.Equal(40u, PlayerInfo.Instance.HaveGem);

                Tap(Part<BtnCommon>(arena, "btnReceive"));
                // The receive panel shows the answer's ReceivedEventPoint of 70, followed by a
                // carriage return.
                RunUntil(() => Text(Shown<EventArenaReceivePanel>(), "txtEventCoinNum") == "70\r");
                Assert.Single(h.Requests("ArenaEvent/ReceivePoint"));

                Tap(Part<BtnCommon>(arena, "btnRanking"));
                var ranking = Shown<EventArenaRankingPanel>();
                // The ranking summary is requested with department 1's RankingID, 31.
                Assert.Equal("31", h.Requests("Player/GetRankingSummary").Single().Field("RankingID"));
                Assert.Equal("4", Text(ranking, "txtMyRank"));
                Assert.Equal("Top", Text(Part(ranking, "top50Wrapper").GetComponentInChildren<EventArenaRankingPiece>(), "txtName"));

                // BP is now 3, so the same tap opens the opponent info directly.
                Tap(panel);
                Tap(Part<BtnCommon>(Opened<EventArenaInfo>(), "btnFight"));
                Choose("Hero.Name");
                Assert.Equal(BattleCategory.ArenaEvent, Transition.Category);
                // The transition ID is the candidate's OpponentCandidateNo of 2.
                Assert.Equal(2u, Transition.ID);
                RunUntil(battle);

                // Once the event has closed, the departments are gone and a tap shows the close alert.
                h.Answer("Notice/MyPage", "{'EventNotices': [{'EventID': 3, 'EventType': 'Arena', 'OpenedAt': 1500000000, 'ClosedAt': " + (Now - 1) + "}]}");
                // Reloads the scene with the notice now closed one second in the past.
                SceneManager.LoadScene("EventArena");
                arena = Shown<EventArenaController>();
                // The unreceived points still load, so this wait confirms the reload finished
                // before the closed state is checked.
                RunUntil(() => Text(arena, "txtUnreceivedEventPoint") == "70");
                // The department buttons are hidden once the event has closed.
                Assert.False(Part(arena, "btnWrapper").activeSelf);
                Tap(Part<EventArenaPanel>(arena, "arenaPanelList0"));
                Assert.True(Part(arena, "alertCloseEvent").activeSelf);
            }
        }
    }
}
