/*
 * Covers the Login scene's pieces. These are the host program's start against the server, the
 * refund panel's form flow, the terms and cache-clear panels' signals, the common button's pointer
 * events, and the opening movie's scene change. The start test runs Host.Program.Main and reads
 * the object paths it prints, one per line. The panel tests add the component to a new GameObject
 * and tap its parts, which are the children named after its fields. Server answers are files the
 * harness writes, so a test rewrites an answer between taps to steer the next request.
 */
using System.Collections.Generic;
using System.Linq;
using Elsavio.Login;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

namespace Elsavio.Tests
{
    public class LoginTests
    {
        [Fact]
        public void TheStartShowsTheServiceEndMessageAndSignsNobodyIn()
        {
            using (var h = new Harness())
            {
                // An answer dated before the service end does not set the game's clock.
                h.Answer("FrameWork/CheckSpeed", "{'Content': {'Success': true}, 'GlobalError': null, 'ServerUnixTime': 1500000000}");
                // Reading Server starts the server and points the web API host at it.
                var server = h.Server;
                // This direct CheckSpeed post is the single request the server records, so Main
                // itself sends none.
                var dated = Harness.Collect(GlobalContainer.WebApiRequester.Post<Core.WebApi.Response.FrameWork.CheckSpeedResponse>("FrameWork/CheckSpeed"));
                Harness.RunUntil(() => dated.Count == 1);
                // Main runs for one second against the same server. Each printed line is trimmed
                // so it can be compared as an object path.
                var printed = Harness.Printed(() => Host.Program.Main(new[] { "--server", "http://127.0.0.1:" + server.Port, "--seconds", "1" }));
                var screen = printed.Split('\n').Select(l => l.Trim()).ToList();

                // Of the refund panel, only the info box is shown. There is no refund menu button,
                // no description and no processing indicator.
                Assert.Contains("Login/refundPanel/infoBox", screen);
                Assert.DoesNotContain("Login/refundPanel/btnRefundMenu", screen);
                Assert.DoesNotContain("Login/refundPanel/refundDescription", screen);
                Assert.DoesNotContain("Login/processing", screen);
                Assert.Single(server.Requests);
            }
        }

        [Fact]
        public void RefundFlowShowsTheAccountRefusesBadFieldsAndFilesTheTicket()
        {
            using (var h = new Harness())
            {
                var server = h.Server;
                var panel = new GameObject("RefundPanel").AddComponent<RefundPanel>();
                var selector = Harness.Part<UnityEngine.UI.Dropdown>(panel, "accountTypeSelector");
                // Two blank options are added. The ticket later sends AccountType 1 even though
                // the test never changes the selection.
                selector.options.Add(new UnityEngine.UI.Dropdown.OptionData());
                selector.options.Add(new UnityEngine.UI.Dropdown.OptionData());
                // Writes a GetPlayerRefund answer, fetches it through the refund requester, hands
                // the result to the panel, and runs frames until that is done.
                System.Action<string> show = json =>
                {
                    h.Answer("Refund/GetPlayerRefund", json);
                    bool done = false;
                    Elsavio.Refund.WebApiRequester.List().Subscribe(res => { panel.SetRefundData(res); done = true; });
                    Harness.RunUntil(() => done);
                };

                show("{'PlayerRefund': {'PlayerID': 42, 'Name': 'Alice', 'RefundPrice': 12345}, 'Error': null}");
                // A refund price of 12345 shows as 12,345 with a trailing carriage return.
                Assert.Equal(new[] { "42", "Alice", "12,345\r" }, new[] { "txtAccountID", "txtPlayerName", "txtRefundAmount" }.Select(f => Harness.Part<UnityEngine.UI.Text>(panel, f).text));
                // The refund menu opens the refund box and hides the info box.
                Harness.Tap(Harness.Part<BtnCommon>(panel, "btnRefundMenu"));
                Assert.True(Harness.Part(panel, "refundBox").activeSelf);
                Assert.False(Harness.Part(panel, "infoBox").activeSelf);

                var fields = new[] { "inputMailAddress", "inputBankName", "inputBranchName", "inputAccountNumber", "inputAccountHolder" }.Select(f => Harness.Part<UnityEngine.UI.InputField>(panel, f)).ToArray();
                var confirm = Harness.Part<BtnCommon>(panel, "btnConfirm");
                // All fields are still empty here, so this confirm tap sends no request. That is
                // why only three RefundConfirm requests are counted later, out of four taps.
                panel.CheckInputEmpty();
                Harness.Tap(confirm);
                // Both the mail address and the account number are ill-formed. The server's answer
                // alone decides which alert shows.
                string[] values = { "alice@", "Bank", "Branch", "12x", "Alice A" };
                for (int i = 0; i < fields.Length; i++) fields[i].text = values[i];
                panel.CheckInputEmpty();

                h.Answer("Refund/RefundConfirm", "{'Success': false, 'Error': {'MailAddressFormatError': true}}");
                Harness.Tap(confirm);
                Harness.RunUntil(() => Harness.Part(panel, "alertMailAddressError").activeSelf);
                h.Answer("Refund/RefundConfirm", "{'Success': false, 'Error': {'AccountNumberFormatError': true}}");
                Harness.Tap(confirm);
                // The account-number alert replaces the mail alert, and the confirm box stays
                // closed after an error.
                Harness.RunUntil(() => Harness.Part(panel, "alertAccountNumberError").activeSelf);
                Assert.False(Harness.Part(panel, "alertMailAddressError").activeSelf);
                Assert.False(Harness.Part(panel, "confirmBox").activeSelf);

                // Both bad fields are corrected before the confirm that succeeds.
                fields[0].text = "alice@example.jp";
                fields[3].text = "1234567";
                h.Answer("Refund/RefundConfirm", "{'Success': true, 'Error': null}");
                Harness.Tap(confirm);
                // A successful confirm opens the confirm box, and Decide then files the ticket.
                Harness.RunUntil(() => Harness.Part(panel, "confirmBox").activeSelf);
                h.Answer("Refund/RefundCreateTicket", "{'Success': true, 'Error': null}");
                Harness.Tap(Harness.Part<BtnCommon>(panel, "btnDecide"));
                Harness.RunUntil(() => Harness.Part(panel, "doneBox").activeSelf);

                Assert.Equal(3, h.Requests("Refund/RefundConfirm").Count());
                // The ticket carries the corrected mail address and account number.
                var ticket = h.Requests("Refund/RefundCreateTicket").Single();
                Assert.Equal("alice@example.jp", ticket.Field("Email"));
                Assert.Equal("1234567", ticket.Field("AccountNumber"));
                Assert.Equal("1", ticket.Field("AccountType"));
                // Once the ticket is filed, the refund menu button stays hidden.
                Assert.False(Harness.Part(panel, "btnRefundMenu").activeSelf);

                // A not-target error shows its alert. A later already-applied error replaces it,
                // and the menu button stays hidden.
                show("{'PlayerRefund': {'PlayerID': 42, 'Name': 'Alice', 'RefundPrice': 12345}, 'Error': {'IsNotTarget': true}}");
                Assert.True(Harness.Part(panel, "alertNotTarget").activeSelf);
                show("{'PlayerRefund': {'PlayerID': 42, 'Name': 'Alice', 'RefundPrice': 12345}, 'Error': {'IsApplied': true}}");
                Assert.True(Harness.Part(panel, "alertIsApplied").activeSelf);
                Assert.False(Harness.Part(panel, "alertNotTarget").activeSelf);
                Assert.False(Harness.Part(panel, "btnRefundMenu").activeSelf);
            }
        }

        [Fact]
        public void TermsCloseOrCancelAndCacheClearDecideEachSignalOnce()
        {
            using (new Harness())
            {
                var terms = new GameObject("TermsPanel").AddComponent<TermsPanel>();
                var cacheClear = new GameObject("CacheClearConfirmPanel").AddComponent<CacheClearConfirmPanel>();
                var signals = new List<string>();
                terms.OnCloseTerms.Subscribe(_ => signals.Add("close"));
                terms.OnCancelTerms.Subscribe(_ => signals.Add("cancel"));
                cacheClear.OnDecideCacheClear.Subscribe(_ => signals.Add("decide"));
                EngineLoop.RunFrame();

                terms.OpenTerms();
                Harness.Tap(Harness.Part<BtnCommon>(terms, "btnAgreeTerms"));
                // Each tap hides its panel, and the loop runs until it does.
                Harness.RunUntil(() => !terms.gameObject.activeSelf);
                terms.OpenTerms();
                Harness.Tap(Harness.Part<BtnCommon>(terms, "btnNotAgreeTerms"));
                Harness.RunUntil(() => !terms.gameObject.activeSelf);

                cacheClear.OpenCacheClearConfirm();
                Harness.Tap(Harness.Part<BtnCommon>(cacheClear, "btnCancel"));
                Harness.RunUntil(() => !cacheClear.gameObject.activeSelf);
                cacheClear.OpenCacheClearConfirm();
                Harness.Tap(Harness.Part<BtnCommon>(cacheClear, "btnOK"));
                Harness.RunUntil(() => !cacheClear.gameObject.activeSelf);

                Assert.Equal(new[] { "close", "cancel", "decide" }, signals);
            }
        }

        [Fact]
        public void AnEnabledTapCarriesTheIdAndADisabledTapOnlySaysSo()
        {
            using (new Harness())
            {
                // The expected order is as follows. A tap on the enabled button gives moment,
                // sound and click with id 7. Pointer down gives touch. After SetEnable(false) the
                // pending pointer up still gives release, the next down gives nothing, and a tap
                // gives only disabled7.
                var button = new GameObject("Button").AddComponent<BtnCommon>();
                button.id = 7;
                var seen = new List<string>();
                button.OnEnableClickMoment.Subscribe(id => seen.Add("moment" + id));
                button.OnPlaySE.Subscribe(_ => seen.Add("se"));
                button.OnEnableClick.Subscribe(id => seen.Add("click" + id));
                button.OnDisableClick.Subscribe(id => seen.Add("disabled" + id));
                button.OnEnableTouch.Subscribe(id => seen.Add("touch" + id));
                button.OnEnableRelease.Subscribe(id => seen.Add("release" + id));

                Harness.Tap(button);
                ExecuteEvents.Execute(button.gameObject, new PointerEventData(), ExecuteEvents.pointerDownHandler);
                button.SetEnable(false);
                ExecuteEvents.Execute(button.gameObject, new PointerEventData(), ExecuteEvents.pointerUpHandler);
                ExecuteEvents.Execute(button.gameObject, new PointerEventData(), ExecuteEvents.pointerDownHandler);
                Harness.Tap(button);

                Assert.Equal(new[] { "moment7", "se", "click7", "touch7", "release7", "disabled7" }, seen);
            }
        }

        [Fact]
        public void TheOpeningMoviePlaysTheDevicesMovieThenLoadsTheSceneNamed()
        {
            using (var h = new Harness())
            {
                // Only the opening movie's version hash is set, and LoadMinimum loads this config.
                h.Answer("Master/ConfigMaster", "{'MasterVersion': 'm1', 'OpeningMovieVersionHash': 'v2'}");
                var server = h.Server;
                var loaded = false;
                GlobalContainer.LoadMinimum().Subscribe(_ => loaded = true);
                Harness.RunUntil(() => loaded);
                var printed = Harness.Printed(() =>
                {
                    // What Login's opening button sets before it loads the movie's scene.
                    OpeningMovieController.setAfterOpeningMovieSceneName("Login");
                    SceneManager.LoadScene("OpeningMovie");
                    Harness.RunUntil(() => SceneManager.GetActiveScene().name == "Login");
                });
                // The movie's path is the device storage folder, then OpeningMovie, then the
                // version hash with .mp4.
                Assert.Contains("PlayFullScreenMovie: " + System.IO.Path.Combine(h.DeviceDir, "OpeningMovie", "v2.mp4"), printed);
            }
        }
    }
}
