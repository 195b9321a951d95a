/*
 * Exercises the raid-boss event screen and the guild screens reached from it, with answers built
 * from small JSON helpers. SignIn loads the session, masters and player status and returns a
 * condition for a started battle. OpenEvent answers the event's paths, writes its banner pictures
 * into the harness data directory, loads the "Hanboko" scene and returns its controller. Every
 * boss comes from Boss with the same HP, level and a lifetime starting at Now, so the bosses
 * differ only in ID and in the extra fields passed in. The last tests drive the rank panels
 * directly and call the reward calculator without a harness.
 */
using System;
using System.Linq;
using Elsavio.BattleScene.Bridge;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.Game.Guild;
using Elsavio.Core.Game.RaidBoss;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Elsavio.Tests.Harness;
using GuildData = Elsavio.Core.WebApi.Response.Guild.Guild;

namespace Elsavio.Tests
{
    public class RaidBossTests
    {
        /// <summary>
        /// Read once when the class loads, so every boss, status and closing time in a run shares
        /// the same clock.
        /// </summary>
        private static readonly long Now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        /// <summary>
        /// Bob, player 9 in guild 6, appears in rankings, logs and the other-player panel.
        /// </summary>
        private const string BOB = "{'ID': 9, 'Name': 'Bob', 'Level': 12, 'GuildID': 6}";

        /// <summary>
        /// What Login would have left: the session, the masters (a human and a demon character), the player's status
        /// (guild 5, full BP, the raid-boss tutorial seen), characters and inventory; "BattleScene" as a bare scene.
        /// </summary>
        private static Func<bool> SignIn(Harness h)
        {
            // The image base URL points at the harness server's port, so pictures are fetched from
            // it.
            var server = h.Server;
            h.Answer("Master/ConfigMaster", "{'MasterVersion': 'm1', 'ImageBaseUrl': 'http://127.0.0.1:" + server.Port + "/'}")
                .Answer("PlayerStatus/Get", "{'PlayerID': 7, 'Name': 'Ann', 'GuildID': 5, 'EventPoint': 1234, 'TutorialFlags': 2, 'LastBP': 3, 'LastBPUpdatedAt': " + Now + "}")
                .Answer("Character/List", "{'PlayerCharacters': [{'ID': 11, 'CharacterID': 101}, {'ID': 12, 'CharacterID': 102}]}")
                .Answer("Inventory/Get", "{'PossessionObjects': []}");
            // The returned condition is what the boss test waits on after starting a battle.
            var battle = h.SignInWithMasters();
            RunUntil(() => PlayerInfo.Instance.isLoad);
            return battle;
        }

        /// <summary>
        /// The extra text is spliced in before the closing brace, so it must be empty or start with
        /// a comma; every boss has 400 of 1000 HP left and lives 3600 seconds from Now.
        /// </summary>
        private static string Boss(uint id, string more)
        {
            return "{'ID': " + id + ", 'RaidBossID': 1, 'Type': 'HanbokoEvent', 'TextKey': 'Boss" + id + "', 'Level': 30, 'MaxHP': 1000, 'CurrentHP': 400, 'CreatedAt': " + Now + ", 'Lifetime': 3600" + more + "}";
        }

        /// <summary>
        /// One activity per value, with days counted from 1: Activities(1, 3, 1, 6) gives days 1, 2
        /// and 3 with 3, 1 and 6 defeats for force 1.
        /// </summary>
        private static string Activities(int force, params int[] defeats)
        {
            return "[" + string.Join(", ", defeats.Select((n, i) => "{'ForceID': " + force + ", 'Day': " + (i + 1) + ", 'DefeatRaidBossNum': " + n + "}")) + "]";
        }

        /// <summary>
        /// Loads the event screen on day 3 (event 4): bosses 21 (not yet fought) and 22 active, 23 escaped, 24 defeated
        /// with its reward waiting; team A (own) has 3, 1, 6 defeats against 1, 1, 2. A boss shown is boss 21
        /// (human only) with Bob and Ann in its ranking. The event's banner pictures are served.
        /// </summary>
        private static HanbokoController OpenEvent(Harness h, long closedAt, string index = null)
        {
            h.Answer("HanbokoEvent/ShowRaidBoss", "{'RaidBoss': " + Boss(21, ", 'TagFlags': 'Human'") + ", 'DamageRanking': [{'Player': " + BOB + ", 'Damage': 500}, {'Player': {'ID': 7, 'Name': 'Ann'}, 'Damage': 100}],"
                + " 'Logs': [{'Player': " + BOB + ", 'Damage': 500, 'CreatedAt': " + Now + "}]}")
                .Answer("Notice/MyPage", "{'EventNotices': [{'EventID': 4, 'EventType': 'Hanboko', 'ClosedAt': " + closedAt + "}]}")
                .Answer("HanbokoEvent/Index", index ?? "{'CurrentDay': 3, 'Guild': {'ID': 5, 'Name': 'Knights'}, 'PlayerRankingID': 31, 'GuildRankingID': 32, 'IsFeverTime': true,"
                    + " 'ActiveRaidBosses': [" + Boss(22, ", 'OwnPlayerDamage': 100") + ", " + Boss(21, "") + "], 'EscapedRaidBosses': [" + Boss(23, "") + "],"
                    + " 'RewardUnreceivedRaidBosses': [" + Boss(24, ", 'IsDefeated': true") + "], 'TodayDailyBoostCharacterIDs': [], 'BoostCharacterIDs': [],"
                    + " 'MyForceActivities': " + Activities(1, 3, 1, 6) + ", 'OtherForceActivities': " + Activities(2, 1, 1, 2) + "}");
            foreach (var banner in new[] { "main", "boost_character_1", "boost_character_2" })
            {
                // Each banner is a one-byte file in folder 4, the event ID that Notice/MyPage
                // answers with.
                System.IO.Directory.CreateDirectory(h.DataDir + "/banner/event/4");
                System.IO.File.WriteAllBytes(h.DataDir + "/banner/event/4/" + banner + ".png", new byte[] { 1 });
            }
            SceneManager.LoadScene("Hanboko");
            EngineLoop.RunFrame();
            return Shown<HanbokoController>();
        }

        private static string[] Texts(Transform wrapper, string field)
        {
            // One text per direct child of the wrapper, in child order.
            return wrapper.Cast<Transform>().Select(t => Part<Text>(t, field).text).ToArray();
        }

        [Fact]
        public void EventScreenShowsBossesPointsClosingStandingsAndPastRecords()
        {
            using (var h = new Harness())
            {
                SignIn(h);
                var hanboko = OpenEvent(h, Now + 86400);
                var points = Part<Text>(hanboko, "txtEventPoint");
                // The event point of 1234 is shown with a thousands separator and a trailing
                // carriage return; waiting on it waits for the Index answer.
                RunUntil(() => points.text == "1,234\r");
                // The event ID comes from the event notice answered by Notice/MyPage.
                Assert.Equal("4", h.Requests("HanbokoEvent/Index").Single().Field("EventID"));
                // Active bosses are shown as 21 then 22, although the answer lists 22 first; each
                // name is the boss's text key with ".Name".
                Assert.Equal(new[] { "Boss21.Name", "Boss22.Name" }, Texts(hanboko.transform.Find("activeWrapper"), "txtName"));
                Assert.Equal(new[] { "Boss24.Name" }, Texts(hanboko.transform.Find("defeatWrapper"), "txtName"));
                Assert.Equal(new[] { "Boss23.Name" }, Texts(hanboko.transform.Find("escapedWrapper"), "txtName"));

                var tab = Find<HanbokoTopTab>();
                // The closing time shown is ClosedAt minus one second in local time, followed by a
                // suffix text key.
                var closing = DateTimeOffset.FromUnixTimeSeconds(Now + 86400 - 1).LocalDateTime;
                Assert.Equal(closing.ToString("MM/dd HH:mm") + "<size=16>UI.Suffix.Until</size>", Part<Text>(tab, "txtClosedDate").text);
                Assert.True(Part(tab, "iconFever").activeSelf);
                var top = Find<HanbokoTopPanel>();
                // Today is day 3: team A has 6 defeats and team B 2, 8 in all, and team A's bar is
                // 6 of 8, 0.75.
                Assert.Equal(new[] { "3", "6", "2", "8", "Event.Hanboko.Noun.TeamA" }, new[] { "txtRoundNum", "txtTeamAPoint", "txtTeamBPoint", "txtTotalDefeatNum", "txtOwnForces" }.Select(f => Part<Text>(top, f).text));
                Assert.Equal(0.75f, Part(top, "teamABar").transform.localScale.x);
                // Past records list the earlier days newest first: day 2, then day 1.
                Assert.Equal(new[] { "2", "1" }, Texts(Find<HanbokoPastRecordsPanel>().transform.Find("recordsWrapper"), "txtRoundNum"));

                // Reopening with a closing time 10 seconds in the past shows the closed text
                // instead of the round.
                top = OpenEvent(h, Now - 10).GetComponentInChildren<HanbokoTopPanel>();
                RunUntil(() => Part(top, "closedText").activeSelf);
                Assert.False(Part(top, "roundWrapper").activeSelf);
            }
        }

        [Fact]
        public void BossDetailShowsRankingAndLogsStartsTheBattleAndReceivesTheReward()
        {
            using (var h = new Harness())
            {
                var battle = SignIn(h);
                // The entry and discovery rewards share one object, 2 plus 3, shown as a single
                // "x5"; the other object carries a possessed count of 2000, which the event point
                // then shows.
                h.Answer("HanbokoEvent/ReceiveRaidBossReward", "{'EntryRewards': [{'Category': 9, 'ID': 1, 'Num': 2}], 'DiscoveryRewards': [{'Category': 9, 'ID': 1, 'Num': 3}, {'Category': 11, 'ID': 106, 'Num': 10, 'PossessingNum': 2000}]}");
                var hanboko = OpenEvent(h, Now + 86400);
                var points = Part<Text>(hanboko, "txtEventPoint");
                RunUntil(() => points.text == "1,234\r");
                var next = Part<BtnCommon>(hanboko.transform.Find("scrollerList0"), "btnNext");

                // The details follow the top panel: 24 (reward waiting), 21, 22.
                Tap(next);
                var received = Shown<HanbokoDetailPanel>();
                EngineLoop.RunFrame();
                Tap(Part<BtnCommon>(received, "btnGetReward"));
                var rewards = Shown<GetRewardModal>().transform.Find("rewardWrapper");
                Assert.Equal(new[] { "x5", "x10" }, Texts(rewards, "txtNum"));
                Assert.Equal("2,000\r", points.text);
                // The reward request names the event and the boss.
                Assert.Equal(new[] { "4", "24" }, new[] { "EventID", "ForceRaidBossID" }.Select(f => h.Requests("HanbokoEvent/ReceiveRaidBossReward").Single().Field(f)));
                // Once its reward is received, boss 24 moves to the end of the escaped list and
                // its detail panel sits under the escaped detail wrapper.
                Assert.Equal(new[] { "Boss23.Name", "Boss24.Name" }, Texts(hanboko.transform.Find("escapedWrapper"), "txtName"));
                Assert.Equal(received.transform.parent, hanboko.transform.Find("escapedDetailWrapper"));

                Tap(next);
                var detail = Shown<HanbokoDetailPanel>();
                EngineLoop.RunFrame();
                // Boss 21 is human only, so its detail shows the tribe-limit label; it was fetched
                // with ShowRaidBoss for ID 21.
                RunUntil(() => Part(detail, "labelEnableTribe").activeSelf);
                Assert.Equal("Character.Tribe.HumanUI.Noun.Limit", Part<Text>(detail, "txtEnable").text);
                Assert.Equal("21", h.Requests("HanbokoEvent/ShowRaidBoss").Last().Field("ForceRaidBossID"));
                Tap(Part<BtnCommon>(detail, "btnDetail"));
                var battleDetail = Shown<BattleDetailPanel>();
                // Each ranking row reads rank, name and damage.
                Assert.Equal(new[] { "1 Bob 500", "2 Ann 100" }, battleDetail.transform.Find("rankingWrapper").GetComponentsInChildren<Text>().Select(t => t.text));
                Assert.Single(battleDetail.transform.Find("logWrapper").GetComponentsInChildren<Text>());

                Tap(Part<BtnCommon>(detail, "btnFullBattle"));
                var select = BattleCharacterSelect.Instance;
                RunUntil(() => Part(select, "panel").activeSelf);
                // Only active toggles named like a character are offered; of the two owned
                // characters only Hero fits the human-only boss.
                var offered = All<Toggle>().Where(t => t.gameObject.activeInHierarchy && t.name.EndsWith(".Name")).ToArray();
                Assert.Equal("Hero.Name", offered.Single().name);
                Tap(offered[0]);
                Tap(Part<BtnCommon>(select, "btnStartBattle"));
                // Starting the battle records the category, boss 21, 3 BP (all of the player's BP)
                // and the chosen owned character 11.
                Assert.Equal(BattleCategory.HanbokoEvent, Transition.Category);
                Assert.Equal(21u, Transition.ID);
                Assert.Equal(3, Transition.UseBP);
                Assert.Equal(new uint[] { 11 }, Transition.PlayerCharacterIDs);
                RunUntil(battle);

                // An Index answer with a CannotShow error shows the end-of-event alert.
                hanboko = OpenEvent(h, Now + 86400, "{'Error': {'CannotShow': true}}");
                RunUntil(() => Part(hanboko, "endEventAlert").activeSelf);
            }
        }

        [Fact]
        public void RankingsShowTheServersSummariesWithOwnRank()
        {
            using (var h = new Harness())
            {
                SignIn(h);
                h.Answer("Guild/GetRankingSummary", "{'OwnRanking': {'Rank': 3, 'Value': 120, 'Guild': {'ID': 5, 'Name': 'Knights'}},"
                    + " 'TopRankers': [{'Rank': 1, 'Value': 500, 'Guild': {'ID': 6, 'Name': 'Lions'}}, {'Rank': 2, 'Value': 300, 'Guild': {'ID': 1, 'Name': 'x', 'Category': 'Beginner'}}], 'Rivals': []}")
                    .Answer("Player/GetRankingSummary", "{'OwnRanking': {'Rank': 2, 'Value': 4000, 'PlayerStatus': {'ID': 7, 'Name': 'Ann'}},"
                    + " 'TopRankers': [{'Rank': 1, 'Value': 5000, 'PlayerStatus': " + BOB + "}, {'Rank': 2, 'Value': 4000, 'PlayerStatus': {'ID': 7, 'Name': 'Ann'}}], 'Rivals': null}");
                var hanboko = OpenEvent(h, Now + 86400);
                RunUntil(() => Part<Text>(hanboko, "txtEventPoint").text == "1,234\r");

                Tap(Part<BtnCommon>(hanboko, "btnDiscoverRanking"));
                var guilds = Shown<GuildRankingPanel>();
                // Guild rankings use GuildRankingID 32 from the Index answer, and player rankings
                // below use PlayerRankingID 31.
                Assert.Equal("32", h.Requests("Guild/GetRankingSummary").Single().Field("RankingID"));
                Assert.Equal(new[] { "Knights", "3", "120" }, new[] { "txtGuildName", "txtMyRank", "txtRatingPoint" }.Select(f => Part<Text>(guilds, f).text));
                // A guild of the Beginner category is named by a text key instead of its own name.
                Assert.Equal(new[] { "Lions", "UI.Noun.BeginnerGuildName" }, Texts(guilds.transform.Find("top50Wrapper"), "txtName"));
                Assert.True(Part(guilds, "noRankingMyRank").activeSelf);

                Tap(Part<BtnCommon>(hanboko, "btnPointRanking"));
                var players = Shown<PlayerRankingPanel>();
                Assert.Equal("31", h.Requests("Player/GetRankingSummary").Single().Field("RankingID"));
                // The own row shows the player's guild name from the Index answer and 4000 with a
                // thousands separator.
                Assert.Equal(new[] { "Ann", "Knights", "2", "4,000" }, new[] { "txtPlayerName", "txtGuildName", "txtMyRank", "txtPoint" }.Select(f => Part<Text>(players, f).text));
                var rows = players.transform.Find("top50Wrapper").Cast<Transform>().ToArray();
                Assert.Equal(new[] { "Bob", "Ann" }, rows.Select(r => Part<Text>(r, "txtName").text));
                // Only the row for player 7, the signed-in player, has the own-row label.
                Assert.Equal(new[] { false, true }, rows.Select(r => Part(r, "labelOwn").activeSelf));
                Assert.True(Part(players, "noRankingMyRank").activeSelf);
            }
        }

        [Fact]
        public void GuildPlayerInfoShowsAnotherPlayerBlocksUnblocksAndOpensTheirGuild()
        {
            using (var h = new Harness())
            {
                SignIn(h);
                h.Answer("Player/GetOtherPlayerDetail", "{'BlockGroupChatMessage': false, 'PlayerStatus': " + BOB + ", 'Guild': {'ID': 6, 'Name': 'Lions', 'Category': 'NormalClose'},"
                    + " 'PlayerArena': {'Rank': 4, 'BestRank': 2, 'DeckCharacters': [{'CharacterID': 101, 'Level': 10, 'HP': 100, 'Attack': 10}]}}")
                    .Answer("Chat/BlockPrivateChatMessage", "{'Error': null}")
                    .Answer("Chat/UnblockPrivateChatMessage", "{'Error': null}");
                OpenEvent(h, Now + 86400);
                var info = Find<GuildPlayerInfoPanel>();
                info.Open(9);
                Shown<GuildPlayerInfoPanel>();
                EngineLoop.RunFrame();
                // Opening the panel for player 9 fetches that player's details.
                Assert.Equal("9", h.Requests("Player/GetOtherPlayerDetail").Single().Field("PlayerID"));
                // Name, level, current and best arena rank, total score and guild name come from
                // the answer.
                Assert.Equal(new[] { "Bob", "12", "4", "2", "150\r", "Lions" }, new[] { "txtPlayerName", "txtPlayerLevel", "txtRanking", "txtHighestRanking", "txtTotalScore", "txtGuildName" }.Select(f => Part<Text>(info, f).text));

                var block = Part<BtnCommon>(info, "btnBlock");
                Tap(block);
                // Waiting for the processing overlay to clear lets the block request finish before
                // the same button is tapped again to unblock.
                RunUntil(() => h.Requests("Chat/BlockPrivateChatMessage").Any() && !Part(info, "processing").activeSelf);
                Tap(block);
                RunUntil(() => h.Requests("Chat/UnblockPrivateChatMessage").Any());
                Assert.Equal("9", h.Requests("Chat/UnblockPrivateChatMessage").Single().Field("TargetPlayerID"));

                Tap(Part<BtnCommon>(info, "btnGuild"));
                var guild = Shown<GuildInfoPanel>();
                Assert.Equal("Lions", Part<Text>(guild, "txtGuildName").text);
                // Bob's guild is NormalClose, so its info panel offers a join request.
                Assert.True(Part(guild, "btnRequest").activeSelf);
            }
        }

        [Fact]
        public void GuildInfoOffersJoinRequestOrNothingByTheGuildsKind()
        {
            using (var h = new Harness())
            {
                SignIn(h);
                h.Answer("Guild/Join", "{'Error': null, 'NewGuild': {'ID': 8}}")
                    .Answer("Guild/Request", "{'Error': null}")
                    .Answer("Guild/CancelRequest", "{'Error': null}");
                GuildInfoPanel panel = null;
                // The Guild scene builds only a bare GuildInfoPanel and stores it in panel, so
                // each later load of the scene replaces it, which the join check at the end relies
                // on.
                EngineLoop.RegisterScene("Guild", () => panel = new GameObject("GuildInfo").AddComponent<GuildInfoPanel>());
                SceneManager.LoadScene("Guild");
                RunUntil(() => panel != null && PlayerInfo.Instance.isLoad);
                var buttons = new[] { "btnJoin", "btnRequest", "btnCancelRequest" }.Select(f => Part<BtnCommon>(panel, f)).ToArray();
                Func<bool[]> shown = () => buttons.Select(b => b.gameObject.activeSelf).ToArray();
                EngineLoop.RunFrame();

                // Guild 5 is the player's own guild, so no button is offered.
                panel.SetGuildInfo(new GuildData { ID = 5, Category = GuildCategory.NormalOpen }, false);
                Assert.Equal(new[] { false, false, false }, shown());
                // A beginner guild offers nothing and is named by a text key.
                panel.SetGuildInfo(new GuildData { ID = 1, Name = "x", Category = GuildCategory.Beginner }, false);
                Assert.Equal(new[] { false, false, false }, shown());
                Assert.Equal("UI.Noun.BeginnerGuildName", Part<Text>(panel, "txtGuildName").text);

                panel.SetGuildInfo(new GuildData { ID = 9, Category = GuildCategory.NormalClose }, false);
                // A closed guild offers Request; after requesting it offers Cancel, and cancelling
                // brings Request back.
                Assert.Equal(new[] { false, true, false }, shown());
                Tap(buttons[1]);
                RunUntil(() => buttons[2].gameObject.activeSelf);
                Assert.Equal(new[] { false, false, true }, shown());
                Assert.Equal("9", h.Requests("Guild/Request").Single().Field("GuildID"));
                Tap(buttons[2]);
                RunUntil(() => buttons[1].gameObject.activeSelf);
                Assert.Single(h.Requests("Guild/CancelRequest"));

                panel.SetGuildInfo(new GuildData { ID = 8, Category = GuildCategory.NormalOpen }, false);
                // An open guild offers Join.
                Assert.Equal(new[] { true, false, false }, shown());
                var joining = panel;
                Tap(buttons[0]);
                // Unity's == treats the destroyed old panel as null, so this waits for the Guild
                // scene to be loaded again with a new panel after joining.
                RunUntil(() => joining == null && panel != null);
                Assert.Equal("8", h.Requests("Guild/Join").Single().Field("GuildID"));
                Assert.Equal("Guild", UILoading.Instance.GetPreviousHistory());
                Assert.Equal("Guild", SceneManager.GetActiveScene().name);
            }
        }

        [Fact]
        public void RankPanelsShowTheRankFromThePointsAndTheProgressToTheNext()
        {
            using (new Harness())
            {
                foreach (var panel in new MonoBehaviour[] { new GameObject("GuildPoint").AddComponent<GuildPointPanel>(), new GameObject("RaidGuildRank").AddComponent<RaidGuildRankPanel>() })
                {
                    // Six rank sprites; more points pick lower indices, with the top rank at 0.
                    var sprites = (Sprite[])Host.Scenes.Fill(panel, "guildRankSpriteList", 6);
                    // Bars whose names end in "uildPointBar" get a width of 300, so that their
                    // positions can be checked.
                    foreach (var bar in panel.GetComponentsInChildren<RectTransform>().Where(t => t.name.EndsWith("uildPointBar")))
                    {
                        bar.sizeDelta = new Vector2(300, 10);
                    }
                    var rank = Part<Image>(panel, "imgGuildRank");
                    // Both panel types have a SetGuildRank method, called by reflection with a
                    // guild that holds only the cooperation point.
                    Action<ushort> set = point => panel.GetType().GetMethod("SetGuildRank").Invoke(panel, new object[] { new GuildData { CooperationPoint = point } });
                    Func<string> need = () => Part<Text>(panel, "txtNeedGuildPoint").text;

                    set(450);
                    Assert.Same(sprites[3], rank.sprite);
                    Assert.Equal(new[] { "450", "600" }, new[] { "txtCurrentGuildPoint", "txtNeedGuildPoint" }.Select(f => Part<Text>(panel, f).text));
                    Assert.Equal(-75f, Part(panel, "detailGuildPointBar").transform.localPosition.x);
                    set(1500);
                    Assert.Same(sprites[0], rank.sprite);
                    Assert.Equal("0", need());
                    Assert.Equal(0f, Part(panel, "detailGuildPointBar").transform.localPosition.x);
                    set(0);
                    Assert.Same(sprites[5], rank.sprite);
                    Assert.Equal("100", need());
                }
            }
        }

        [Fact]
        public void RewardCalculatorTellsTheDamageToTheNextTierAndAppliesTheTiers()
        {
            // Needs no harness; the calculator works on plain numbers.
            var calculator = new RaidBossRewardCalculator();
            // With no damage dealt yet to a 1000-HP event boss, 30 more reaches the next bonus
            // tier; for guild bosses, 100 dealt leaves 50, 2 leaves 28 and 150 gives null.
            Assert.Equal(30u, calculator.GetRemainingDamageToNextDamageRatioBonus(null, 1000, RaidBossGroupType.HanbokoEvent));
            Assert.Equal(50u, calculator.GetRemainingDamageToNextDamageRatioBonus(100, 1000, RaidBossGroupType.Guild));
            Assert.Equal(28u, calculator.GetRemainingDamageToNextDamageRatioBonus(2, 1000, RaidBossGroupType.Guild));
            Assert.Null(calculator.GetRemainingDamageToNextDamageRatioBonus(150, 1000, RaidBossGroupType.Guild));
            // Each bonus applies a ratio to a base value: 10 with 0.2 gives 40 guild points, 2
            // with 0.1 gives 6 items, 1 with 0.01 gives 1 soul and 10 with 0.05 gives 50 event
            // points.
            Assert.Equal(40u, calculator.ApplyDamageRatioBonusToGuildPoint(10, 0.2f));
            Assert.Equal(6u, calculator.ApplyDamageRatioBonusToMiniBPRecoveryItemNum(2, 0.1f));
            Assert.Equal(1u, calculator.ApplyDamageRatioBonusToSoulNum(1, 0.01f));
            Assert.Equal(50u, calculator.ApplyDamageRationBonusToEventPoint(10, 0.05f));
        }
    }
}
