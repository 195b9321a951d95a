/*
 * Checks the platform-facing services against canned answers: link-account sign-in, product
 * loading and buying, push-notification settings, advertising events, Google Play achievements,
 * the gem charge modal and the contact form. Harness.Collect gathers an observable's values and,
 * when given a list, its errors, and RunUntil waits on their counts. Products come from two
 * sources: the server's Purchase/List answer and a store file in the harness with one "platform ID
 * price" pair per line, which LoadProducts writes before loading. AppsFlyer.TrackedEvents and
 * PlayGamesPlatform.ReportedProgress hold what was sent, so the tests compare them with counts
 * taken beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.Aiming;
using Elsavio.Core.Game.Player;
using Elsavio.Core.Game.Purchase;
using Elsavio.Core.Game.PushNotification;
using Elsavio.Core.WebApi.Response.Account;
using Elsavio.UI;
using GooglePlayGames;
using UniRx;
using UnityEngine;
using Xunit;

namespace Elsavio.Tests
{
    public class PurchaseTests
    {
        /// <summary>
        /// Server prices are 120 and 3000, but the loaded products carry the store file's prices;
        /// only gem_s can be added.
        /// </summary>
        private const string ProductList = "{'Error': null, 'Products': [" +
            "{'ID': 101, 'TextKey': 'Gem.S', 'PlatformProductID': 'gem_s', 'Price': 120, 'CanAddProduct': true, 'BaseNum': 100}," +
            "{'ID': 113, 'TextKey': 'Gem.Lucky', 'PlatformProductID': 'gem_lucky', 'Price': 3000, 'CanAddProduct': false, 'BaseNum': 2500}]}";

        private static Aiming.Product[] LoadProducts(Harness h)
        {
            h.Answer("Purchase/List", ProductList);
            // The store prices differ from the server's so a test can tell which source a price
            // came from.
            System.IO.File.WriteAllText(h.StoreFile, "gem_s 160\ngem_lucky 3200\n");
            var server = h.Server;
            var products = Harness.Collect(GlobalContainer.LinkManager.PurchaseHandler.LoadAndBuildProducts());
            // LoadAndBuildProducts emits once, with the whole product array.
            Harness.RunUntil(() => products.Count == 1);
            return products[0];
        }

        [Fact]
        public void SignInPostsTheLinkTokenAndKeepsTheLoginIds()
        {
            using (var h = new Harness())
            {
                h.Answer("Account/LoginWithLinkAccount", "{'Error': null, 'PlayerID': 1234, 'SessionID': 's-1', 'PlayerStatus': null}");
                var server = h.Server;
                var link = GlobalContainer.LinkManager;
                var logins = Harness.Collect(link.AuthenticationHandler.GetLinkAuthToken().SelectMany(token =>
                {
                    var form = new WWWForm();
                    form.AddField("linkAuthToken", token);
                    return GlobalContainer.WebApiRequester.Post<LoginResponse>("Account/LoginWithLinkAccount", form, true);
                }));
                Harness.RunUntil(() => logins.Count == 1);
                GlobalContainer.SetPlayerIDAndSessionID(logins[0].PlayerID, logins[0].SessionID);

                var token = h.Requests("Account/LoginWithLinkAccount").Single().Field("linkAuthToken");
                Assert.False(string.IsNullOrEmpty(token));
                // A second token request gives the same token back.
                Assert.Equal(new[] { token }, Harness.Collect(link.AuthenticationHandler.GetLinkAuthToken()));
                Assert.Equal(1234u, GlobalContainer.PlayerID);
                Assert.Equal("s-1", GlobalContainer.SessionID);
                // Clearing the container keeps the same link manager instance.
                GlobalContainer.Clear();
                Assert.Same(link, GlobalContainer.LinkManager);
            }
        }

        [Fact]
        public void ProductsAreTheServersListAtTheStoresPricesAndOneTheStoreLeavesOutOrAShopNotOpenFails()
        {
            using (var h = new Harness())
            {
                var products = LoadProducts(h);

                Assert.Equal(new uint[] { 101, 113 }, products.Select(p => p.GameProductID));
                // 160 and 3200 come from the store file, not from the server's 120 and 3000.
                Assert.Equal(new uint[] { 160, 3200 }, products.Select(p => p.Price));
                Assert.Equal(new[] { "gem_s", "gem_lucky" }, products.Select(p => p.PlatformProductID));
                Assert.Equal(new[] { "Gem.S", "Gem.Lucky" }, products.Select(p => p.TextKey));
                Assert.Equal(new[] { true, false }, products.Select(p => p.CanAddProduct));
                // The platform is posted as its byte value.
                Assert.Equal(((byte)PurchasePlatform.GooglePlay).ToString(), h.Requests("Purchase/List").Single().Field("Platform"));

                // Without gem_lucky in the store file, loading fails with PlatformProductNotFound
                // although the server lists it; the second failure comes from the server's
                // IsNotOpen error.
                System.IO.File.WriteAllText(h.StoreFile, "gem_s 160\n");
                var errors = new List<Exception>();
                Harness.Collect(GlobalContainer.LinkManager.PurchaseHandler.LoadAndBuildProducts(), errors);
                Harness.RunUntil(() => errors.Count == 1);
                h.Answer("Purchase/List", "{'Error': {'IsNotOpen': true}, 'Products': null}");
                Harness.Collect(GlobalContainer.LinkManager.PurchaseHandler.LoadAndBuildProducts(), errors);
                Harness.RunUntil(() => errors.Count == 2);
                Assert.Equal(new[] { ProductError.PlatformProductNotFound, ProductError.IsNotOpen }, errors.Select(e => ((ProductException)e).ProductError));
            }
        }

        [Fact]
        public void BuyingPreparesThenEndsUnpaidAndOnlyAPaidPurchaseIsTracked()
        {
            using (var h = new Harness())
            {
                var products = LoadProducts(h);
                var handler = GlobalContainer.LinkManager.PurchaseHandler;
                h.Answer("AimingLink/PreparePurchase", "{'Error': null, 'SessionID': 'p-1'}");
                // Tracked events are counted against this baseline rather than against zero.
                int tracked = AppsFlyer.TrackedEvents.Count;

                // Without NextPurchaseSucceeds the store purchase does not complete: the prepare
                // request is still posted, the result is OtherError and no event is tracked.
                var unpaid = Harness.Collect(handler.BuyProduct(products[0]));
                Harness.RunUntil(() => unpaid.Count == 1);
                Assert.Equal(PurchaseError.OtherError, unpaid[0].Error);
                Assert.Equal("101", h.Requests("AimingLink/PreparePurchase").Single().Field("ProductID"));
                Assert.Equal(tracked, AppsFlyer.TrackedEvents.Count);

                // Only the paid purchase adds a tracked event, carrying the store product ID.
                LinkPurchase.NextPurchaseSucceeds = true;
                var paid = Harness.Collect(handler.BuyProduct(products[1]));
                Harness.RunUntil(() => paid.Count == 1);
                Assert.Same(products[1], paid[0].Product);
                Assert.Equal("gem_lucky", AppsFlyer.TrackedEvents.Last().Value["af_content_id"]);

                // When the server refuses the product in the prepare step, the result is
                // PrepareError instead.
                h.Answer("AimingLink/PreparePurchase", "{'Error': {'CannotApplyProduct': true}, 'SessionID': null}");
                var refused = Harness.Collect(handler.BuyProduct(products[0]));
                Harness.RunUntil(() => refused.Count == 1);
                Assert.Equal(PurchaseError.PrepareError, refused[0].Error);
            }
        }

        [Fact]
        public void PushSettingsGoAsFlagNumbersAndTheDeviceIdentifierIsRegistered()
        {
            using (var h = new Harness())
            {
                h.Answer("PushNotification/Configure", "{'TargetFlags': [1, 5], 'TimeFlags': [6]}")
                    .Answer("PushNotification/GetConfig", "{'TargetFlags': [5], 'TimeFlags': [1, 6]}")
                    .Answer("PushNotification/SetIdentifier", "{'Success': true}");
                var server = h.Server;
                // The flags go as numbers, each as its own field: MaxStamina and
                // PrivateChatReceived as 1 and 5, HOUR_22_23 as 6.
                Harness.Collect(PushNotification.WebApiRequester.Configure(new[] { TargetFlag.MaxStamina, TargetFlag.PrivateChatReceived }, new[] { TimeFlag.HOUR_22_23 }));
                var config = Harness.Collect(PushNotification.WebApiRequester.GetConfig());
                // After the notification manager is fetched, a SetIdentifier request follows, and
                // the wait below needs it too.
                var manager = GlobalContainer.NotificationManager;
                Harness.RunUntil(() => config.Count == 1 && h.Requests("PushNotification/SetIdentifier").Any());

                var fields = h.Requests("PushNotification/Configure").Single().Fields;
                Assert.Equal(new[] { "1", "5" }, fields.Where(f => f.Key == "TargetFlags").Select(f => f.Value));
                Assert.Equal(new[] { "6" }, fields.Where(f => f.Key == "TimeFlags").Select(f => f.Value));
                Assert.Equal(new[] { TargetFlag.PrivateChatReceived }, config[0].TargetFlags);
                // GetConfig maps numbers back: target 5 to PrivateChatReceived, times 1 and 6 to
                // HOUR_70_09 and HOUR_22_23.
                Assert.Equal(new[] { TimeFlag.HOUR_70_09, TimeFlag.HOUR_22_23 }, config[0].TimeFlags);
                var registered = h.Requests("PushNotification/SetIdentifier").Single();
                Assert.Equal(SystemInfo.deviceUniqueIdentifier, registered.Field("Identifier"));
                // The identifier is Unity's device ID, and the platform is posted as its byte
                // value.
                Assert.Equal(((byte)ClientPlatform.Android).ToString(), registered.Field("ClientPlatform"));
            }
        }

        [Fact]
        public void AdsGetThePurchaseWithItsPriceAndThePlayerID()
        {
            using (new Harness())
            {
                // A product the store does not list is priced by the game server.
                var product = new Aiming.Product(new Core.WebApi.Response.Purchase.Product { ID = 101, PlatformProductID = "gem_s", Price = 120 }, null);
                GlobalContainer.AdvertisingManager.TrackPurchase(product);
                GlobalContainer.AdvertisingManager.RelatePlayerID(1234);

                var purchase = AppsFlyer.TrackedEvents.Last();
                Assert.Equal("af_purchase", purchase.Key);
                Assert.Equal("120", purchase.Value["af_revenue"]);
                Assert.Equal("gem_s", purchase.Value["af_content_id"]);
                // RelatePlayerID sets the customer user ID to the player ID as text.
                Assert.Equal("1234", AppsFlyer.CustomerUserID);
            }
        }

        [Fact]
        public void GooglePlaySignsInReportsEachAchievementOnceAndTellsWhenTheAchievementsClose()
        {
            using (new Harness())
            {
                var play = GlobalContainer.GooglePlayGameServiceManager;
                var reported = PlayGamesPlatform.ReportedProgress;
                int before = reported.Count;
                play.AutoSignIn();
                // Signing in reports one achievement progress.
                Harness.RunUntil(() => reported.Count == before + 1);
                play.CompleteAchievementTutorial();
                play.CompleteAchievementArena();
                var closed = Harness.Collect(play.ShowAchievements());
                Harness.RunUntil(() => closed.Count == 1);

                // Exactly two entries follow the baseline, tutorial then arena, so the tutorial
                // achievement reported at sign-in is not reported again by the tutorial
                // completion.
                Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_TUTORIAL", "YOUR_ACHIEVEMENT_ID_ARENA" }, reported.Skip(before).Select(r => r.Key));
                // Closing the achievements view emits true once.
                Assert.True(closed[0]);
            }
        }

        /// <summary>
        /// 100 gems and VIP level 0 with 10 experience, against a level master needing 100 for that
        /// level.
        /// </summary>
        private const string Player = "{'PlayerID': 7, 'Name': 'Ann', 'TotalGem': 100, 'VipLevel': 0, 'VipExpInLevel': 10}";

        [Fact]
        public void GemChargeModalListsTheProductsAndShowsAnUnpaidPurchaseAsAnError()
        {
            using (var h = new Harness())
            {
                h.Answer("Purchase/List", ProductList).Answer("PlayerStatus/Get", Player)
                    .Answer("Master/LevelMaster", "{'PlayerLevels': [], 'CharacterLevels': [], 'PlayerVipLevels': [{'Level': 0, 'Exp': 100}]}")
                    .Answer("AimingLink/PreparePurchase", "{'Error': null, 'SessionID': 'p-1'}");
                System.IO.File.WriteAllText(h.StoreFile, "gem_s 160\ngem_lucky 3200\n");
                var server = h.Server;
                var levelMaster = Harness.Collect(GlobalContainer.MasterManager.LevelMaster.Load(GlobalContainer.WebApiRequester));
                Harness.RunUntil(() => PlayerInfo.Instance.isLoad && levelMaster.Count == 1);
                PlayerInfo.Instance.OpenGemChargeModal();
                var modal = Harness.Shown<GemChargeModal>();

                var rows = Harness.Part<RectTransform>(modal, "itemWrapper");
                // Only one of the two products gets a row, and the open comment shows once the
                // list is built.
                Harness.RunUntil(() => rows.GetComponentsInChildren<ChargesItem>().Length == 1 && Harness.Part(modal, "openComment").activeSelf);
                Assert.Equal("100\r", Harness.Part<UnityEngine.UI.Text>(modal, "txtCurrentGem").text);
                // The row shows the base number of 100 gems and the store price of 160.
                Assert.Equal(new[] { "100", "160" }, new[] { "txtItemNum", "txtPrice" }.Select(f => Harness.Part<UnityEngine.UI.Text>(rows.GetComponentsInChildren<ChargesItem>()[0], f).text));
                var error = Harness.Part(modal, "errorPanel");
                var confirm = Harness.Part<ChargesConfirmPanel>(modal, "chargesConfirmPanel");
                // Neither the error nor the confirmation is shown before a product is chosen.
                Assert.False(error.activeSelf || confirm.gameObject.activeSelf);
                Harness.Tap(Harness.Part<BtnCommon>(modal, "btnVipDetail"));
                Harness.Shown<VipTableModal>();
                Harness.Tap(rows.GetComponentsInChildren<ChargesItem>()[0]);
                EngineLoop.RunFrame();
                Harness.Tap(Harness.Part<BtnCommon>(confirm, "btnDecideCharges"));
                // The purchase does not complete here, so the modal ends on its error panel after
                // posting the prepare request for product 101.
                Harness.RunUntil(() => error.activeSelf);

                Assert.Equal("101", h.Requests("AimingLink/PreparePurchase").Single().Field("ProductID"));
                // Nothing was paid, so the gem total stays at 100.
                Assert.Equal(100u, PlayerInfo.Instance.HaveGem);
            }
        }

        [Fact]
        public void ContactRefusesABadMailOrABlankMessageAndSendsAGoodOne()
        {
            using (var h = new Harness())
            {
                h.Answer("PlayerStatus/Get", Player).Answer("CustomerSupport/CreateTicket", "{'Success': true}");
                var server = h.Server;
                UnityEngine.SceneManagement.SceneManager.LoadScene("Contact");
                var contact = Harness.Shown<ContactController>();
                Harness.RunUntil(() => Harness.Part<UnityEngine.UI.Text>(contact, "txtAccountID").text == "7");
                var mail = Harness.Part<UnityEngine.UI.InputField>(contact, "inputMailAddress");
                var message = Harness.Part<UnityEngine.UI.InputField>(contact, "inputMessage");
                var send = Harness.Part<BtnCommon>(contact, "btnSend");

                // An address without "@" shows the mail alert.
                mail.text = "ann.example.jp";
                message.text = "Hello";
                Harness.Tap(send);
                Assert.True(Harness.Part(contact, "alertInputMailAddress").activeSelf);
                mail.text = "ann@example.jp";
                // A message of spaces counts as blank: the message alert shows and the
                // confirmation text stays empty.
                message.text = "   ";
                Harness.Tap(send);
                Assert.True(Harness.Part(contact, "alertInputMessage").activeSelf);
                Assert.True(string.IsNullOrEmpty(Harness.Part<UnityEngine.UI.Text>(contact, "txtConfirmMailAddress").text));

                message.text = "Hello";
                Harness.Tap(send);
                // A valid pair fills the confirmation with the address; OK then sends the ticket
                // and clears both inputs.
                Assert.Equal("ann@example.jp", Harness.Part<UnityEngine.UI.Text>(contact, "txtConfirmMailAddress").text);
                Harness.Tap(Harness.Part<BtnCommon>(contact, "btnOK"));
                Harness.RunUntil(() => mail.text == string.Empty && message.text == string.Empty);
                var ticket = h.Requests("CustomerSupport/CreateTicket").Single();
                Assert.Equal("Hello", ticket.Fields.Single(f => f.Value == "Hello").Value);
            }
        }
    }
}
