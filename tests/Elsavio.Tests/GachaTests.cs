/*
 * Drives the Gacha scene end to end. SignIn writes the server's answers for the config, bundles,
 * characters and player, then loads the masters and asset bundles. OpenGacha adds the entry-point
 * list, loads the scene and waits until the entries are laid out. Each test then taps the scene's
 * parts by field name and checks the texts, the panels, the requests the server recorded and
 * PlayerInfo's gold. A test changes a server answer between taps to steer the next request.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Elsavio.Tests.Harness;

namespace Elsavio.Tests
{
    public class GachaTests
    {
        /// <summary>
        /// Builds one entry point in the harness's single-quote JSON. For example, Entry(11, 1, 1,
        /// 1000, "") gives GachaID 111, TextKey Gacha.11 and a payment of 1000. The more text is
        /// appended as written, so it must begin with a comma.
        /// </summary>
        private static string Entry(uint id, int category, int lotNum, uint price, string more)
        {
            return "{'ID': " + id + ", 'GachaID': " + (id + 100) + ", 'Category': " + category + ", 'TextKey': 'Gacha." + id + "', 'LotNum': " + lotNum +
                ", 'Payment': {'Num': " + price + ", 'PossessingNum': 5000}" + more + "}";
        }

        /// <summary>Behind the service-end check: the session, the masters, the player (5000 gold, 100 gems).</summary>
        private static void SignIn(Harness h)
        {
            var host = "http://127.0.0.1:" + h.Server.Port + "/";
            // Banners come from a host that is not there: no banner request is left in flight when the stand-in server stops.
            var nobody = new TcpListener(IPAddress.Loopback, 0);
            nobody.Start();
            var images = "http://127.0.0.1:" + ((IPEndPoint)nobody.LocalEndpoint).Port + "/";
            nobody.Stop();
            // The bundle base URL is the server's ab/ folder, where LoadAll writes the bundles.
            // The masters answered here keep their files, because LoadAll fills in only the
            // masters that have no file yet.
            h.Answer("Master/ConfigMaster", "{'MasterVersion': 'm1', 'AssetBundleBaseUrl': '" + host + "ab/', 'AssetBundleVersionHash': 'h1', 'ImageBaseUrl': '" + images + "', 'ImageVersionHash': 'i1'}")
                .Answer("Master/AssetBundleMaster", "{'MasterVersion': 'm1', 'AssetBundles': [{'ID': 1, 'Step': 'Minimum', 'ResourceType': 'BGM', 'Version': 1, 'BundleName': 'sound'}, {'ID': 2, 'Step': 'Standalone', 'ResourceType': 'Item', 'Version': 1, 'BundleName': 'item/1'}]}")
                .Answer("Master/CharacterMaster", "{'MasterVersion': 'm1', 'Characters': [{'ID': 101, 'TextKey': 'Character.101'}], 'Actions': [], 'Attributes': [], 'ShadowCharacters': [], 'CharacterEffects': []}")
                .Answer("PlayerStatus/Get", "{'PlayerID': 7, 'Level': 10, 'TotalGem': 100, 'Gold': 5000, 'TutorialStep': 50}");
            GlobalContainer.SetPlayerIDAndSessionID(7, "s-1");
            // Each bundle's text lists the asset paths it holds, a line each.
            h.LoadAll(new System.Collections.Generic.Dictionary<string, string>
            {
                { "sound", "Assets/Elsavio/AssetBundles/Sound/se01.ogg\n" },
                { "item/1", "Assets/Elsavio/AssetBundles/Item/90411009.png\nAssets/Elsavio/AssetBundles/Item/50306005.png\n" },
            });
        }

        /// <summary>The Gacha scene once it has laid out the server's entry points.</summary>
        private static GachaController OpenGacha(Harness h, params string[] entryPoints)
        {
            SignIn(h);
            // Written before LoadScene, so the answer is already in place when the scene asks for
            // the list.
            h.Answer("Gacha/EntryPointList", "{'GachaEntryPoints': [" + string.Join(", ", entryPoints) + "]}");
            SceneManager.LoadScene("Gacha");
            var gacha = Shown<GachaController>();
            // Shown returns as soon as the controller is active. Waiting for the character
            // container means the entry points are laid out.
            RunUntil(() => Part(gacha, "characterContainer").activeSelf);
            return gacha;
        }

        [Fact]
        public void TheScreenListsTheEntryPointsInTheirTabsAndATabSwitchShowsItsEntries()
        {
            using (var h = new Harness())
            {
                // Six entries in categories 1, 2, 4 and 7. The remaining counts are the maximum
                // minus what is used: entry 11 has 3 - 1 = 2 free draws left, and entry 71 has 10
                // - 4 = 6 draws left.
                var gacha = OpenGacha(h,
                    Entry(11, 1, 1, 1000, ", 'CanLot': true, 'CanFreeLot': true, 'MaxDailyFreeLotNum': 3, 'TodayFreeLotNum': 1"),
                    Entry(12, 1, 10, 9000, ", 'CanLot': true"),
                    Entry(21, 2, 1, 50, ", 'CanLot': false, 'MaxDailyFreeLotNum': 1, 'TodayFreeLotNum': 1"),
                    Entry(22, 2, 10, 12000, ", 'CanLot': false"),
                    Entry(41, 4, 1, 300, ", 'CanLot': true, 'NecessaryVipLevel': 3, 'MaxTotalLotNum': 5"),
                    Entry(71, 7, 5, 5, ", 'CanLot': true, 'MaxTotalLotNum': 10, 'TotalLotNum': 4, 'ClosedAt': 1900000000"));

                // Entry 11 can be drawn for free, so its price text is the Free label instead of
                // 1,000.
                Assert.Equal("UI.Noun.Free", Part<Text>(gacha, "txtNeedGoldToNormal").text);
                Assert.True(Part(gacha, "labelNormalFree").activeSelf);
                Assert.Equal("2", Part<Text>(gacha, "txtRemainNormalFreeNum").text);
                // Prices show thousands separators and end in a carriage return.
                Assert.Equal("9,000\r", Part<Text>(gacha, "txtNeedGoldToNormalMulti").text);
                Assert.Equal("50\r", Part<Text>(gacha, "txtNeedGemToHero").text);
                // Entry 22 costs 12000 gems against the player's 100 and has CanLot false. Its
                // price shows in the negative color.
                Assert.Equal(Constant.TEXT_COLOR_NEGATIVE_LIGHT, Part<Text>(gacha, "txtNeedGemToHeroMulti").color);
                Assert.Equal("6", Part<Text>(gacha, "txtRemainLuckyBagNum").text);
                // A VIP draw above the player's VIP level has no remaining count yet.
                Assert.Equal("300\r", Part<Text>(gacha, "txtNeedGemToVIP").text);
                // A tab shows only for a category with entries. Tab 6 stands for category 7. Tab 5
                // stays hidden because category 6 has no entries.
                Assert.True(Part(gacha, "tabList6").activeSelf);
                Assert.False(Part(gacha, "tabList5").activeSelf);
                Assert.True(Part(gacha, "gachaPanelList0").activeSelf);

                Tap(Part<BtnCommon>(gacha, "tabList6"));
                Assert.True(Part(gacha, "gachaPanelList6").activeSelf);
                Assert.False(Part(gacha, "gachaPanelList0").activeSelf);
                // The description text is the entry's TextKey with .Description added.
                Assert.Equal("Gacha.71.Description", Part<Text>(gacha, "gachaCommentList6").text);
            }
        }

        [Fact]
        public void ADrawPostsTheLotShowsWhatCameAndPaysAShortOneAlertsAndAnErrorIsNotOpen()
        {
            using (var h = new Harness())
            {
                // No free draw is offered (maximum 0), so drawing entry 11 costs its 1000 gold.
                var normal = Entry(11, 1, 1, 1000, ", 'CanLot': true, 'MaxDailyFreeLotNum': 0, 'TodayFreeLotNum': 0");
                var gacha = OpenGacha(h, normal, Entry(12, 1, 10, 9000, ", 'CanLot': false"));
                // Entry 12 costs 9000 gold against the player's 5000. Its button raises the
                // not-enough-gold alert and does not open its confirm panel.
                Tap(Part<BtnCommon>(gacha, "btnGachaList1"));
                Assert.True(Part(gacha, "notEnoughGoldAlert").activeSelf);
                Assert.False(Part(gacha, "confirmPanelList1").activeSelf);

                // The answer returns entry 11 with PossessingNum 4000, plus two possessions:
                // character 101 and two of an item in category 5.
                h.Answer("Gacha/Lot", "{'Error': null, 'GachaEntryPoint': " + normal.Replace("5000}", "4000}") +
                    ", 'LotPossessionObjects': [{'Category': 1, 'ID': 101, 'Num': 1}, {'Category': 5, 'ID': 50306005, 'Num': 2}]}");
                Tap(Part<BtnCommon>(gacha, "btnGachaList0"));
                Tap(Part<BtnCommon>(gacha, "btnDecideNormalGacha"));
                var result = Shown<GachaResult>();
                var lot = h.Requests("Gacha/Lot").Single();
                // The request names entry 11 and marks the draw as not free.
                Assert.Equal(new[] { "11", "False" }, new[] { lot.Field("GachaEntryPointID"), lot.Field("Free") });
                // Result texts come from the masters' text keys with empty texts dropped. The item
                // with Num 2 gets " x2" after its name.
                Assert.Equal(new[] { "Character.101.Name", "Drug.5.Name x2" }, result.GetComponentsInChildren<Text>().Select(t => t.text).Where(t => t != ""));
                Assert.Equal(4000u, PlayerInfo.Instance.HaveGold);

                // A CannotLot error answer. Tapping Again posts a second lot, the not-open modal
                // appears, and gold stays at 4000.
                h.Answer("Gacha/Lot", "{'Error': {'CannotLot': true}, 'GachaEntryPoint': null, 'LotPossessionObjects': null}");
                Tap(Part<BtnCommon>(result, "btnAgain"));
                RunUntil(() => Part(gacha, "notOpenModal").activeSelf);
                Assert.Equal(2, h.Requests("Gacha/Lot").Count());
                Assert.Equal(4000u, PlayerInfo.Instance.HaveGold);
            }
        }

        [Fact]
        public void TheFreeNormalDrawCountsDownToItsReopeningAndIsThenOffered()
        {
            using (var h = new Harness())
            {
                // The free draw reopens two seconds from now. The countdown therefore reads a 00:0
                // time, and it runs out well within RunUntil's ten-second limit.
                var reopen = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 2;
                var gacha = OpenGacha(h, Entry(11, 1, 1, 1000, ", 'CanLot': true, 'MaxDailyFreeLotNum': 3, 'TodayFreeLotNum': 1, 'FreeReopenedAt': " + reopen));
                Assert.True(Part(gacha, "untilNormalFreeWrapper").activeSelf);
                Assert.StartsWith("00:0", Part<Text>(gacha, "txtNormalTimeToFree").text);
                Assert.Equal("1,000\r", Part<Text>(gacha, "txtNeedGoldToNormal").text);

                // When the reopen time passes, the free label appears, the countdown hides and the
                // price turns to Free.
                RunUntil(() => Part(gacha, "labelNormalFree").activeSelf);
                Assert.False(Part(gacha, "untilNormalFreeWrapper").activeSelf);
                Assert.Equal("UI.Noun.Free", Part<Text>(gacha, "txtNeedGoldToNormal").text);
                // The error answer ends the draw at the not-open modal. The test only checks that
                // the lot was sent as a free draw.
                h.Answer("Gacha/Lot", "{'Error': {'CannotLot': true}}");
                Tap(Part<BtnCommon>(gacha, "btnGachaList0"));
                Tap(Part<BtnCommon>(gacha, "btnDecideNormalGacha"));
                RunUntil(() => Part(gacha, "notOpenModal").activeSelf);
                Assert.Equal("True", h.Requests("Gacha/Lot").Single().Field("Free"));
            }
        }
    }
}
