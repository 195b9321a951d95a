/*
 * Drives the Main scene end to end through the test harness and checks what the page shows for
 * given server answers. Open stands in for what login leaves behind: it sets canned answers, a
 * session and the loaded masters and bundles, then loads Main and waits for the page controller.
 * Each test sets its own answers before calling Open and then steps the engine loop with RunUntil
 * until the expected UI state appears. Locked and Close are small helpers over the harness's
 * lookup of child objects by name.
 */
using System;
using System.IO;
using System.Linq;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Elsavio.Tests
{
    public class MainPageTests
    {
        /// <summary>
        /// Unix seconds taken once when the class loads, so every event window and purchase
        /// deadline in a test is relative to the same instant.
        /// </summary>
        private static readonly long Now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>An event notice of the type, open from now + from to now + to (closing halfway).</summary>
        private static string Event(string type, int from, int to)
        {
            // ClosedAt is the midpoint of the two offsets. For example, Event("Hanboko", -100,
            // 200) opens at Now-100, closes at Now+50 and disappears at Now+200, while
            // Event("Arena", -300, -100) is already gone by Now-100.
            return "{'EventID': 3, 'EventType': '" + type + "', 'OpenedAt': " + (Now + from) + ", 'ClosedAt': " + (Now + (from + to) / 2) + ", 'DisappearedAt': " + (Now + to) + "}";
        }

        /// <summary>
        /// What Login leaves (the session and every master, behind the service-end check), plain
        /// masters and empty lists where the test gave no answer, then scene Main with the player's status.
        /// </summary>
        internal static MyPageController Open(Harness h, string status, string notice = "{'EventNotices': []}")
        {
            var server = h.Server;
            Action<string, string> plain = (path, json) =>
            {
                // A path is given the empty default only when no .json answer for it exists under
                // DataDir yet. Answers a test stored before Open are therefore not overwritten.
                if (!File.Exists(Path.Combine(h.DataDir, path + ".json")))
                {
                    h.Answer(path, json);
                }
            };
            // The config and bundle masters, the status and the notice are answered without that
            // check, so the values passed to Open always win. The bundle base URL points at the
            // harness server's own port.
            h.Answer("Master/ConfigMaster", "{'MasterVersion': 'm1', 'AssetBundleBaseUrl': 'http://127.0.0.1:" + server.Port + "/ab/'}")
                .Answer("Master/AssetBundleMaster", "{'MasterVersion': 'm1', 'AssetBundles': [{'ID': 1, 'Step': 'Standalone', 'ResourceType': 'Item', 'Version': 1, 'BundleName': 'item'}]}");
            h.Answer("PlayerStatus/Get", status).Answer("Notice/MyPage", notice);
            // Each entry is "path:field" and becomes an empty list under that field. For example,
            // "Quest/List:Quests" turns into {'Quests': []}.
            foreach (var list in new[] { "Quest/List:Quests", "Quest/DailyList:Quests", "LoginBonus/List:LoginBonuses", "Information/List:Informations", "PresentBox/List:PresentBoxes", "Character/List:PlayerCharacters", "Inventory/Get:PossessionObjects", "Purchase/List:Products" })
            {
                var parts = list.Split(':');
                plain(parts[0], "{'" + parts[1] + "': []}");
            }
            // The player and session are set before loading, as login would leave them. Later
            // requests from the page then carry player 7.
            GlobalContainer.SetPlayerIDAndSessionID(7, "session");
            // The manifest for bundle "item" lists the asset paths that bundle holds. Its name
            // matches the BundleName in the AssetBundleMaster answer above.
            h.LoadAll(new System.Collections.Generic.Dictionary<string, string> { { "item", "Assets/Elsavio/AssetBundles/Item/90411009.png\nAssets/Elsavio/AssetBundles/Item/50306005.png\n" } });
            SceneManager.LoadScene("Main");
            // The controller appears only after the scene has loaded and started, so the loop runs
            // until it can be found.
            Harness.RunUntil(() => Harness.Find<MyPageController>() != null);
            return Harness.Find<MyPageController>();
        }

        private static bool Locked(MyPageController page, string button)
        {
            // A button counts as locked when its "imgLock" child is active. The button's own
            // visibility is checked separately where it matters.
            return Harness.Part(Harness.Part(page, button).transform, "imgLock").activeSelf;
        }

        /// <summary>Taps the close button once the just-shown modal has started.</summary>
        private static void Close(Component modal)
        {
            // One frame runs first so the modal has passed its start before the close button is
            // tapped. Tapping earlier could act on a modal that is not yet set up.
            EngineLoop.RunFrame();
            Harness.Tap(Harness.Part<BtnCommon>(modal, "btnClose"));
        }

        [Fact]
        public void MainLoadsThePlayerAndSetsTheStageButtons()
        {
            using (var h = new Harness())
            {
                var loading = Harness.Part(UILoading.Instance, "loadingImage");
                // The loading image is switched on by hand so the test can see the page hide it
                // once loading finishes.
                loading.SetActive(true);
                var page = Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60}");
                Harness.RunUntil(() => !loading.activeSelf);
                Assert.True(PlayerInfo.Instance.isLoad && Harness.Part<LoginBonusController>(page, "loginBonusController").isLoad);
                // The name comes from the PlayerStatus/Get answer given to Open.
                Assert.Equal("Ann", Harness.Part<Text>(Harness.Part(page, "playerStatusController").transform, "txtPlayerName").text);

                // Level 10 past the main-flow step opens the shop, gacha, arena, training and beginner guild, not trial or expedition.
                var open = new[] { "btnStory", "btnShop", "btnGacha", "btnArena", "btnTraining", "btnGuild" };
                // The unlock state is applied over several frames, so the loop waits until every
                // open button has lost its lock.
                Harness.RunUntil(() => open.All(b => !Locked(page, b)));
                Assert.True(Harness.Part(page, "btnShop").activeSelf);
                Assert.True(new[] { "btnTrial", "btnExpedition", "btnRaidBoss" }.All(b => Locked(page, b)));
                Assert.False(Harness.Part(page, "btnExpedition").activeSelf);
                // Without a guild there is no guild chat and no request for it.
                Assert.False(Harness.Part(page, "guildChatController").activeSelf);
                // The status has no GuildID, and this asserts the page never asked for the
                // player's guild.
                Assert.Empty(h.Requests("Guild/GetOwn"));

                Harness.Tap(Harness.Part<BtnLoadLevel>(page, "btnTrial"));
                var panel = Harness.Shown<OpenConditionPanel>();
                // The panel shows the text keys themselves because no text is served for them;
                // GetText falls back to the key, as the master tests check.
                Assert.Equal(new[] { "Game.GameContent.Trial", "Game.OpenCondition.Trial" }, new[] { "txtContentName", "txtOpenCondition" }.Select(f => Harness.Part<Text>(panel, f).text));
                Harness.Tap(Harness.Part<BtnLoadLevel>(page, "btnStory"));
                // Tapping an unlocked stage button loads its scene, here Story.
                Harness.RunUntil(() => SceneManager.GetActiveScene().name == "Story");
            }
        }

        [Fact]
        public void NoticesSetTheBadgesAndTheEventButtonShowsOnlyAnEventItMayOpen()
        {
            using (var h = new Harness())
            {
                // A raid-boss event is open but the player has no guild; an arena event is over.
                h.Answer("HanbokoEvent/Index", "{'IsFeverTime': false}");
                var page = Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60}",
                    "{'CanLotFreeGacha': true, 'HasShopNotice': true, 'HasSpecialRaidBossDiscoveryNotice': true, 'HasNormalRaidBossDiscoveryNotice': true," +
                    " 'UnreadNormalGuildChatNotice': ['hi'], 'UnreadBegginerGuildChatNotice': ['yo'], 'UnreadPrivateChatNotice': true," +
                    " 'EventNotices': [" + Event("Hanboko", -100, 200) + ", " + Event("Arena", -300, -100) + "]}");
                var chat = Harness.Part<GuildChatController>(page, "guildChatController");
                Harness.RunUntil(() => Harness.Part(page, "iconGachaNotice").activeSelf);
                // Of the two raid-boss discovery flags, the special one lights iconBigBossNotice,
                // while the normal one's icon stays off for a player without a guild.
                Assert.True(Harness.Part(page, "iconShopNotice").activeSelf && Harness.Part(page, "iconBigBossNotice").activeSelf);
                Assert.False(Harness.Part(page, "iconNormalBossNotice").activeSelf);
                Assert.True(Harness.Part(chat, "iconNotice").activeSelf);
                // Only the normal guild chat's unread message appears as a piece. The beginner
                // guild's 'yo' is not shown here.
                Assert.Equal(new[] { "hi" }, Harness.Part(chat, "noticePieceWrapper").GetComponentsInChildren<NoticeChatPiece>(true).Select(p => Harness.Part<Text>(p, "txtComment").text));
                // Neither event makes the button appear: Hanboko needs the raid boss, which is
                // locked without a guild, and the arena event has already disappeared.
                Assert.False(Harness.Part(page, "btnEvent").activeSelf);
            }
        }

        [Fact]
        public void AGuildMemberGetsTheGuildChatTheRaidBossButtonAndTheRaidBossEvent()
        {
            using (var h = new Harness())
            {
                // The GuildID in the status leads the page to Guild/GetOwn. The guild name 'Oak'
                // then shows in the status panel and the raid boss unlocks.
                h.Answer("Guild/GetOwn", "{'Guild': {'ID': 5, 'Name': 'Oak', 'Category': 'NormalOpen'}}")
                    .Answer("HanbokoEvent/Index", "{'IsFeverTime': false}")
                    .Answer("Chat/GuildChatMessageList", "{'ChatMessages': []}");
                var page = Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60, 'GuildID': 5}", "{'EventNotices': [" + Event("Hanboko", -100, 200) + "]}");
                var status = Harness.Part(page, "playerStatusController").transform;
                Harness.RunUntil(() => Harness.Part<Text>(status, "txtGuildName").text == "Oak" && !Locked(page, "btnRaidBoss"));
                var chat = Harness.Part<GuildChatController>(page, "guildChatController");
                Assert.True(chat.gameObject.activeSelf);
                Harness.Tap(Harness.Part<BtnCommon>(chat, "btnChat"));
                // Tapping the chat button asks the server for the guild's messages, and the loop
                // waits for that request.
                Harness.RunUntil(() => h.Requests("Chat/GuildChatMessageList").Any());

                var button = Harness.Part<BtnEvent>(page, "btnEvent");
                Harness.RunUntil(() => button.gameObject.activeSelf);
                Harness.Tap(button);
                // With the raid boss open, the live Hanboko event shows the event button, and
                // tapping it loads the Hanboko scene.
                Harness.RunUntil(() => SceneManager.GetActiveScene().name == "Hanboko");
            }
        }

        [Fact]
        public void TheOpeningEndsInTheNoticesThenTheDailyAppeals()
        {
            using (var h = new Harness())
            {
                // A Reward information item makes the information modal open first. ReceiveReward
                // is answered for when its reward is claimed.
                h.Answer("Information/List", "{'Informations': [{'ID': 4, 'Category': 'Reward', 'TitleTextKey': 'Gift', 'OpenedAt': 1}]}")
                    .Answer("Information/ReceiveReward", "{'InformationID': 4, 'InformationRewards': []}")
                    .Answer("DailyAppeal/GetDailyAppeals", "{'DailyAppeals': [{'ID': 'BeginnerStoryReward'}, {'ID': 'BegginerPurchase'}]}");
                // The beginner purchase deadline is an hour ahead, and story beginner rewards are
                // receivable, so both appeals may apply.
                Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60, 'CanReceiveStoryBeginnerReward': true, 'BegginerPurchaseLimitAt': " + (Now + 3600) + "}");
                var notices = Harness.Shown<InformationController>();
                // Daily appeals are fetched only after the information modal is closed, so the
                // request must not exist yet.
                Assert.Empty(h.Requests("DailyAppeal/GetDailyAppeals"));
                Close(notices);
                var incentive = Harness.Shown<BeginnerInsentiveModal>();
                // The request carries the appeal IDs as "1" and "2", one DailyAppealIDs field per
                // appeal.
                Assert.Equal(new[] { "1", "2" }, h.Requests("DailyAppeal/GetDailyAppeals").Single().Fields.Where(f => f.Key == "DailyAppealIDs").Select(f => f.Value));
                // The two appeals come one at a time: the purchase modal appears only after the
                // incentive modal closes.
                Assert.Null(Harness.Find<BeginnerPurchaseModal>());
                Close(incentive);
                Harness.Shown<BeginnerPurchaseModal>();
            }
        }

        [Fact]
        public void LoginBonusPlaysTheCharacterThenTheOpening()
        {
            using (var h = new Harness())
            {
                // CurrentNum 2 selects the reward with Num 2, which holds 8 of an item. That is
                // why the today-reward count reads "x8".
                h.Answer("LoginBonus/List", "{'LoginBonuses': [{'ID': 1, 'TextKey': 'Bonus', 'Category': 1, 'CurrentNum': 2, 'Rewards': [{'Num': 1, 'PossessionObject': {'Category': 9, 'ID': 3, 'Num': 5}}, {'Num': 2, 'PossessionObject': {'Category': 9, 'ID': 4, 'Num': 8}}]}]}");
                var bonus = Harness.Part<LoginBonusController>(Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60}"), "loginBonusController");
                var character = Harness.Part<StartUpLoginBonusCharacter>(bonus, "character");
                var played = new System.Collections.Generic.List<string>();
                // The subscriptions record the order in which the character and the controller
                // signal their animations.
                character.OnPlayAppear.Subscribe(_ => played.Add("appear"));
                character.OnPlayGet.Subscribe(_ => played.Add("get"));
                bonus.OnPlayOpeningEffect.Subscribe(_ => played.Add("opening"));
                Harness.RunUntil(() => played.Contains("get"));
                Assert.Equal("x8", Harness.Part<Text>(Harness.Part<SellItem>(bonus, "todayReward"), "txtNum").text);
                Harness.Tap(Harness.Part<BtnCommon>(bonus, "btnClose"));
                // The opening effect signals only after the close tap, following the character's
                // appear and get.
                Assert.Equal(new[] { "appear", "get", "opening" }, played);
                Assert.False(Harness.Part(bonus, "bonusPanel").activeSelf);
            }
        }

        [Fact]
        public void ANotBoughtLuckyBoxShowsTheStoresPriceAndBuyingOpensTheGemChargeAtTheBox()
        {
            using (var h = new Harness())
            {
                // The server prices are 120 and 3000. The store file set next gives different
                // prices, so the test can tell which source is shown.
                h.Answer("Purchase/List", "{'Products': [{'ID': 101, 'TextKey': 'Gem.S', 'PlatformProductID': 'gem_s', 'Price': 120, 'CanAddProduct': true}, " +
                    "{'ID': 113, 'TextKey': 'Gem.Lucky', 'PlatformProductID': 'gem_lucky', 'Price': 3000, 'CanAddProduct': true}]}");
                // Each line is a store product ID and its store price.
                File.WriteAllText(h.StoreFile, "gem_s 160\ngem_lucky 3200\n");
                var page = Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60}");
                Harness.RunUntil(() => Harness.Part(page, "noticeBalloon").activeSelf);
                var box = Harness.Find<LuckyBoxPanel>();
                // The box shows 3200, the store file's price for gem_lucky, not the server's 3000.
                Assert.Equal("3200", Harness.Part<Text>(box, "txtPrice").text);
                // The item names are built from text keys, which read as keys here. For example,
                // the first joins the gem count 120 with the gem noun key.
                Assert.Equal(new[] { "120UI.Noun.Gem", "Misc.9.Namex3", "Drug.5.Name" }, box.GetComponentsInChildren<LuckyBoxItem>(true).Select(i => Harness.Part<Text>(i, "txtItemName").text));

                Harness.Tap(Harness.Part<BtnCommon>(page, "btnOpenLuckyBoxPanel"));
                // The buy button comes once the box has dropped in.
                Harness.RunUntil(() => Harness.Part(box, "btnBuyLuckyBox").activeSelf);
                Harness.Tap(Harness.Part<BtnCommon>(box, "btnBuyLuckyBox"));
                var confirm = Harness.Shown<ChargesConfirmPanel>();
                // Buying hides the box panel and opens the charge confirmation for the same
                // product at the store price.
                Assert.False(box.gameObject.activeSelf);
                Assert.Equal(new[] { "Gem.Lucky.Title", "3200" }, new[] { "txtItemTitle", "txtPrice" }.Select(f => Harness.Part<Text>(confirm, f).text));
            }
        }

        [Fact]
        public void AReceivedLuckyBoxIsDeliveredAndTheOpeningFollowsItsClose()
        {
            using (var h = new Harness())
            {
                // The box was bought and its reward received with 5 days left. This makes the box
                // panel open on its own after login.
                h.Answer("LoginBonus/List", "{'LoginBonuses': [], 'BoughtPurchaseBox': true, 'ReceivedPurchaseBox': true, 'DaysLeftPurchaseBoxRight': 5}");
                var page = Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60, 'TotalGem': 100}");
                var box = Harness.Shown<LuckyBoxPanel>();
                // The gem total rises from the status's 100 to 220 once the received box is
                // applied.
                Assert.Equal(new[] { "5", "220" }, new[] { Harness.Part<Text>(box, "txtRemainDay").text, PlayerInfo.Instance.HaveGem.ToString() });
                Assert.True(Harness.Part(page, "seaWave").activeSelf);
                // The close button appears only after the panel's intro, so the loop waits before
                // tapping it.
                Harness.RunUntil(() => Harness.Part(box, "btnCloseLuckyBoxPanel").activeSelf);
                Harness.Tap(Harness.Part<BtnCommon>(box, "btnCloseLuckyBoxPanel"));
                // The sea wave shown with the box goes away once the box is closed.
                Assert.False(Harness.Part(page, "seaWave").activeSelf);
            }
        }

        [Fact]
        public void TheMedalShopButtonOpensTheMedalShopWithItsFrontCharacterTalking()
        {
            using (var h = new Harness())
            {
                // Shop 2 sells one item for 300 of a category-11 object. Shop 1 is empty, so the
                // medal shop should list exactly one item.
                var item = "{'ID': 11, 'DisplayNo': 1, 'CanBuy': true, 'MerchandisePossessionObject': {'Category': 9, 'ID': 5, 'Num': 1}, 'PaymentPossessionObject': {'Category': 11, 'ID': 1, 'Num': 300}}";
                h.Answer("Shop/List", "{'Shops': [{'ID': 1, 'Merchandises': []}, {'ID': 2, 'Merchandises': [" + item + "]}]}");
                var page = Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60}");
                var button = Harness.Part<BtnLoadLevel>(page, "btnMedalShop");
                Harness.RunUntil(() => button.gameObject.activeSelf);
                // One more frame passes after the button shows so that its tap handler is ready.
                EngineLoop.RunFrame();
                Harness.Tap(button);
                Harness.RunUntil(() => SceneManager.GetActiveScene().name == "MedalShop");
                var shop = Harness.Shown<ShopController>();
                Harness.RunUntil(() => Harness.Part(shop, "merchandiseWrapper").GetComponentsInChildren<ShopItem>().Length == 1);
                var front = Harness.Part<MedalShopFrontCharacter>(shop, "frontCharacter");
                // The front character must be talking or idle at the top; either state can hold
                // depending on when it is checked.
                Assert.Contains(Harness.Part<SkeletonAnimation>(front, "skeletonAnimation").state.ToString(), new[] { "top_talk0", "top_idle0" });
            }
        }

        [Fact]
        public void BackOpensTheQuitPanel()
        {
            using (var h = new Harness())
            {
                Open(h, "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60}");
                // The engine's input reports no key, so the test raises what the device's back key raises with nothing open.
                BackButtonController.Instance.OnBack.OnNext(true);
                Harness.Shown<QuitApplicationPanel>();
            }
        }
    }
}
