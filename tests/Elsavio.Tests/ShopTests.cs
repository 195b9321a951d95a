/*
 * Drives the shop and expedition scenes end to end against the test Harness. Each test queues
 * canned JSON answers per API path and opens the scene through Open, which signs in and loads
 * masters first. It then waits for copied rows with Rows, taps buttons, and checks both the texts
 * shown and the requests posted. Answers are replaced mid-test, and later requests to that path
 * get the new body. ITEM and BOUGHT are merchandise entries that tests edit with Replace before
 * embedding them in Shop answers.
 */
using System.Linq;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Elsavio.Tests
{
    public class ShopTests
    {
        /// <summary>
        /// ITEM lacks its closing brace so callers can edit it with Replace first; every use
        /// appends the "}" itself.
        /// </summary>
        private const string ITEM = "{'ID': 11, 'DisplayNo': 2, 'CanBuy': true, 'MerchandisePossessionObject': {'Category': 9, 'ID': 5, 'Num': 1}, 'PaymentPossessionObject': {'Category': 11, 'ID': 1, 'Num': 300}";
        /// <summary>
        /// BOUGHT is complete and already bought, and its DisplayNo of 1 puts it ahead of ITEM.
        /// </summary>
        private const string BOUGHT = "{'ID': 12, 'DisplayNo': 1, 'HasAlreadyBought': true, 'MerchandisePossessionObject': {'Category': 9, 'ID': 6, 'Num': 1}, 'PaymentPossessionObject': {'Category': 11, 'ID': 1, 'Num': 50}}";

        private static string Text(Component owner, string field)
        {
            // Reads the text of the Text component reached through the owner's named field.
            return Harness.Part<Text>(owner, field).text;
        }

        /// <summary>Signs a player in as Login would (gems 100, gold 500), loads the given masters and then the scene.</summary>
        private static T Open<T>(Harness h, string scene, params Master.IMaster[] masters) where T : Component
        {
            h.Answer("PlayerStatus/Get", "{'PlayerID': 7, 'TotalGem': 100, 'Gold': 500}");
            var server = h.Server;
            GlobalContainer.SetPlayerIDAndSessionID(7, "session");
            foreach (var master in masters)
            {
                var done = false;
                // Each master's load is waited on before the next begins and before the scene
                // loads, so the scene opens with all of them in place.
                master.Load(GlobalContainer.WebApiRequester).Subscribe(_ => done = true);
                Harness.RunUntil(() => done);
            }
            SceneManager.LoadScene(scene);
            return Harness.Shown<T>();
        }

        /// <summary>The copies made under a wrapper, once there are count of them.</summary>
        private static T[] Rows<T>(Component owner, string wrapper, int count) where T : Component
        {
            // Inactive copies are counted too, and the wrapper is queried once more after the
            // wait, so the rows returned are those present when the count matched.
            Harness.RunUntil(() => owner.transform.Find(wrapper).GetComponentsInChildren<T>(true).Length == count);
            return owner.transform.Find(wrapper).GetComponentsInChildren<T>(true);
        }

        [Fact]
        public void TheShopListsItsMerchandiseAndBuyingShowsTheAnswersListAndPossessions()
        {
            using (var h = new Harness())
            {
                // Shop 2 comes first in the answer, but the buy below posts ShopID 1, the shop
                // holding both ITEM and BOUGHT.
                h.Answer("Shop/List", "{'Shops': [{'ID': 2, 'Merchandises': [" + ITEM + "}]}, {'ID': 1, 'Merchandises': [" + ITEM + "}, " + BOUGHT + "]}]}");
                // The item shop's talk lines, served in a voice bundle.
                var talk = new[] { 3510102, 3510106, 3510119, 3510105, 3510202 };
                // The bundle base address points at the harness server, which serves the voice
                // bundle registered by LoadAll.
                h.Answer("Master/ConfigMaster", "{'MasterVersion': 'm1', 'AssetBundleBaseUrl': 'http://127.0.0.1:" + h.Server.Port + "/ab/', 'AssetBundleVersionHash': 'h1'}");
                h.Answer("Master/AssetBundleMaster", "{'MasterVersion': 'm1', 'AssetBundles': [{'ID': 1, 'Step': 'Minimum', 'ResourceType': 'Voice', 'Version': 1, 'BundleName': 'voice'}]}");
                h.Answer("Master/SoundMaster", "{'MasterVersion': 'm1', 'Sounds': [" + string.Join(", ", talk.Select(id => "{'ID': " + id + ", 'Path': 'v" + id + "', 'Type': 'Voice', 'PlayType': 'Once'}")) + "]}");
                // Each talk ID maps to path v<ID>, and the bundle lists one .ogg asset per path,
                // so a playing clip named v<ID> shows the line came through the bundle.
                h.LoadAll(new System.Collections.Generic.Dictionary<string, string> { { "voice", string.Concat(talk.Select(id => "Assets/Elsavio/AssetBundles/Sound/v" + id + ".ogg\n")) } });
                var shop = Open<ShopController>(h, "Shop");
                // Once the shopkeeper has appeared, the talk animation plays one of its lines.
                Harness.RunUntil(() => Harness.All<Elsavio.Sound.SoundPlayer>().Any(p => p.AudioSource.clip != null && talk.Any(id => p.AudioSource.clip.name == "v" + id)));
                var items = Rows<ShopItem>(shop, "merchandiseWrapper", 2);
                // BOUGHT (price 50, DisplayNo 1) is shown before ITEM (price 300, DisplayNo 2).
                Assert.Equal(new[] { "50", "300" }, items.Select(i => Text(i, "txtPrice")));
                Assert.True(Harness.Part(items[0], "soldOut").activeSelf);
                Assert.False(Harness.Part(items[1], "soldOut").activeSelf);
                // Gold comes from the PlayerStatus answer queued by Open.
                Harness.RunUntil(() => Text(shop, "txtGold") == "500");

                // After the purchase, shop 1 holds a single, already-bought ITEM, and the status
                // answer drops to 90 gems and 200 gold.
                h.Answer("Shop/Buy", "{'Shop': {'ID': 1, 'Merchandises': [" + ITEM.Replace("'CanBuy': true", "'HasAlreadyBought': true") + "}]}}");
                h.Answer("PlayerStatus/Get", "{'PlayerID': 7, 'TotalGem': 90, 'Gold': 200}");
                // Tapping the sold-out BOUGHT row must post nothing, because only the second tap
                // may yield the single Shop/Buy request.
                Harness.Tap(items[0]);
                Harness.Tap(items[1]);
                Harness.RunUntil(() => Text(shop, "txtGold") == "200" && Text(shop, "txtGem") == "90");
                var buy = h.Requests("Shop/Buy").Single();
                Assert.Equal(new[] { "1", "11" }, new[] { buy.Field("ShopID"), buy.Field("MerchandiseID") });
                // The list is rebuilt from the Buy answer: one row, now marked sold out.
                Assert.True(Harness.Part(Rows<ShopItem>(shop, "merchandiseWrapper", 1)[0], "soldOut").activeSelf);
            }
        }

        [Fact]
        public void UnlockingASoulIsRefusedWithTooFewGemsAndPostedWithEnough()
        {
            using (var h = new Harness())
            {
                h.Answer("Master/ItemMaster", "{'MasterVersion': 'm', 'Souls': [{'ID': 40, 'CharacterID': 101}], 'Drugs': [], 'Gears': [], 'GearPieces': [], 'GearEnchantMaterials': [], 'GearRecipes': [], 'ExchangeCashGifts': [], 'RaidTickets': [], 'MiscItems': []}");
                h.Answer("Master/CharacterMaster", "{'MasterVersion': 'm', 'Characters': [{'ID': 101, 'TextKey': 'Character.101'}], 'Actions': [], 'Attributes': [], 'ShadowCharacters': [], 'CharacterEffects': []}");
                // ITEM becomes a closed soul with category 4 and ID 40, matching the soul in
                // ItemMaster whose character 101 gives the name shown. The level-4 unlock cost of
                // 150 gems is what the panel shows, instead of the 300 payment.
                h.Answer("Shop/List", "{'InitialEvolutionLevel3UnlockSoulNextNecessaryGem': 0, 'InitialEvolutionLevel4UnlockSoulNextNecessaryGem': 150, 'Shops': [{'ID': 1, 'Merchandises': ["
                    + ITEM.Replace("'CanBuy': true", "'IsClosedSoul': true").Replace("'Category': 9", "'Category': 4").Replace("'ID': 5", "'ID': 40") + "}]}]}");
                h.Answer("Shop/Unlock", "{'CharacterID': 101, 'Shop': {'ID': 1, 'Merchandises': []}}");
                // ItemMaster and CharacterMaster are loaded before the scene so the soul's
                // character can be looked up.
                var shop = Open<ShopController>(h, "Shop", GlobalContainer.MasterManager.ItemMaster, GlobalContainer.MasterManager.CharacterMaster);
                Harness.Tap(Rows<ShopItem>(shop, "merchandiseWrapper", 1)[0]);
                var unlock = Harness.Part<ShopUnlockSoul>(shop, "shopUnlockSoul");
                Assert.Equal("150", Text(unlock, "txtPrice"));
                // The name shown is the character's TextKey with .Name appended.
                Assert.Equal("Character.101.Name", Text(unlock, "txtCharacterName"));
                Harness.RunUntil(() => PlayerInfo.Instance.isLoad);

                // With 100 gems against a 150 price, the tap is refused: the count stays 100 and
                // nothing is posted.
                Harness.Tap(Harness.Part<BtnCommon>(unlock, "btnOK"));
                Assert.Equal(100u, PlayerInfo.Instance.HaveGem);
                // The later 50 shows ChangeHaveGem adds: 100 + 100 = 200, then 200 − 150 = 50
                // after the unlock.
                PlayerInfo.Instance.ChangeHaveGem(100);
                Harness.Tap(Harness.Part<BtnCommon>(unlock, "btnOK"));
                Assert.Equal(50u, PlayerInfo.Instance.HaveGem);
                // The Unlock answer has no merchandise, so the list empties.
                Rows<ShopItem>(shop, "merchandiseWrapper", 0);
                // Single confirms the refused tap posted nothing; the one request carries
                // merchandise ID 11.
                Assert.Equal("11", h.Requests("Shop/Unlock").Single().Field("MerchandiseID"));
            }
        }

        [Fact]
        public void SellingAutomaticallyListsTheSoldItemsAndTheAnswersGoldAndSoulCoin()
        {
            using (var h = new Harness())
            {
                h.Answer("Shop/List", "{'Shops': []}");
                // Two stacks are sold, 3 and 2, for 1200 gold and no soul points.
                h.Answer("Shop/SellAutomatically", "{'Gold': 1200, 'SoulPoint': 0, 'SoldObjects': [{'Category': 9, 'ID': 5, 'Num': 3}, {'Category': 9, 'ID': 6, 'Num': 2}]}");
                var shop = Open<ShopController>(h, "Shop");
                Harness.RunUntil(() => PlayerInfo.Instance.isLoad);
                Harness.Tap(Harness.Part<BtnCommon>(shop, "btnSell"));
                var panel = Harness.Part<SellItemPanel>(shop, "sellItemPanel");
                Assert.Equal(new[] { "x3", "x2" }, Rows<SellItem>(panel, "sellItemWrapper", 2).Select(s => Text(s, "txtNum")));
                // The gold is shown with a thousands separator and a trailing carriage return.
                Assert.Equal("1,200\r", Text(panel, "txtGoldNum"));
                Assert.True(Harness.Part(panel, "goldWrapper").activeSelf);
                // SoulPoint 0 keeps the soul coin part hidden.
                Assert.False(Harness.Part(panel, "soulCoinWrapper").activeSelf);

                // A second sale lists only what it sold.
                Harness.Tap(Harness.Part<BtnCommon>(panel, "btnClose"));
                // This answer replaces the first one for the next sale.
                h.Answer("Shop/SellAutomatically", "{'Gold': 100, 'SoulPoint': 0, 'SoldObjects': [{'Category': 9, 'ID': 7, 'Num': 4}]}");
                Harness.Tap(Harness.Part<BtnCommon>(shop, "btnSell"));
                // A single row means the earlier two were cleared rather than appended to.
                Assert.Equal("x4", Text(Rows<SellItem>(panel, "sellItemWrapper", 1)[0], "txtNum"));
            }
        }

        [Fact]
        public void TheExpeditionShowsEachTreasureAndStartsTheCurrentOne()
        {
            using (var h = new Harness())
            {
                // CurrentExpedition.ID 3 is what Start must post, and each treasure state picks a
                // sprite named after it.
                h.Answer("Expedition/Get", "{'CurrentExpedition': {'ID': 3, 'Level': 4}, 'PlayerExpedition': {'ExpeditionID': 0, 'TreasureStates': ['GoldClose', 'SilverOpen', 'NotOpen']}}");
                h.Answer("Expedition/Start", "{'PlayerExpedition': {'ExpeditionID': 3, 'TreasureStates': ['NotOpen']}}");
                var expedition = Open<ExpeditionController>(h, "Expedition");
                var treasures = Rows<BtnExpeditionTreasure>(expedition, "treasureWrapper", 3);
                Assert.Equal(new[] { "spriteGoldClose", "spriteSilverOpen" }, treasures.Take(2).Select(t => Harness.Part<Image>(t, "imgTreasure").sprite.name));
                // The NotOpen treasure's row stays inactive.
                Assert.Equal(new[] { true, true, false }, treasures.Select(t => t.gameObject.activeSelf));

                Harness.Tap(Harness.Part<BtnCommon>(expedition, "btnStart"));
                // The Start answer holds one treasure state, so one row remains.
                Rows<BtnExpeditionTreasure>(expedition, "treasureWrapper", 1);
                Assert.Equal("3", h.Requests("Expedition/Start").Single().Field("ExpeditionID"));
            }
        }

        [Fact]
        public void ReceivingOpensTheTreasureShowsItsRewardsAndALevelUp()
        {
            using (var h = new Harness())
            {
                // Both treasures start closed, at level 4.
                h.Answer("Expedition/Get", "{'CurrentExpedition': {'ID': 3, 'Level': 4}, 'PlayerExpedition': {'ExpeditionID': 0, 'TreasureStates': ['BronzeClose', 'GoldClose']}}");
                h.Answer("Expedition/ReceiveReward", "{'PlayerExpedition': {'ExpeditionID': 0, 'TreasureStates': ['BronzeOpen', 'GoldClose']}, 'Rewards': [{'Category': 9, 'ID': 5, 'Num': 2}], 'RewardGold': 100}");
                var expedition = Open<ExpeditionController>(h, "Expedition");
                var treasures = Rows<BtnExpeditionTreasure>(expedition, "treasureWrapper", 2);
                var levelUp = Harness.Part<ExpeditionLevelUpModal>(expedition, "levelUpModal");
                // Tapping the bronze treasure receives its reward: one row of x2 in the reward
                // modal, and the treasure switches to its open sprite.
                Harness.Tap(treasures[0]);
                Assert.Equal("x2", Text(Rows<SellItem>(Harness.Part<GetRewardModal>(expedition, "getRewardModal"), "rewardWrapper", 1)[0], "txtNum"));
                Assert.Equal("spriteBronzeOpen", Harness.Part<Image>(treasures[0], "imgTreasure").sprite.name);
                // Receiving reloads the expedition, seen as a second Get request, and that reload
                // still reports level 4, so the level-up modal stays empty.
                Harness.RunUntil(() => h.Requests("Expedition/Get").Count() == 2);
                EngineLoop.Run(0.5);
                Assert.True(string.IsNullOrEmpty(Text(levelUp, "txtPrevLevel")));

                // The next reload reports level 5, so receiving the gold treasure shows a level-up
                // from 4 to 5.
                h.Answer("Expedition/Get", "{'CurrentExpedition': {'ID': 4, 'Level': 5}, 'PlayerExpedition': {'ExpeditionID': 0, 'TreasureStates': []}}");
                Harness.Tap(treasures[1]);
                Harness.RunUntil(() => Text(levelUp, "txtNewLevel") == "5");
                Assert.Equal("4", Text(levelUp, "txtPrevLevel"));
            }
        }
    }
}
