/*
 * Drives the global modal handler through the engine loop: a test opens a panel, runs frames until
 * that panel type is shown, invokes one of its commands, and checks both the side effect and the
 * command the subscriber received when the modal closed. Each test runs inside a Harness, so it
 * starts from a reset engine and a cleared GlobalContainer. The second test shares one list across
 * several modals, so the order of its calls is the order it expects in that list.
 */
using System.Collections.Generic;
using System.Linq;
using Elsavio.GlobalModal;
using UniRx;
using UnityEngine.SceneManagement;
using Xunit;

namespace Elsavio.Tests
{
    public class GlobalModalTests
    {
        private static T OpenAndWait<T>(GlobalModalPanel panel, bool canRetry, string key, List<GlobalModalCommand> closed, params object[] parameters) where T : AbstractPanel
        {
            // Subscribing before any frame runs lets the closing command land in the caller's
            // list.
            GlobalContainer.GlobalModalHandler.Open(panel, canRetry, key, parameters).Subscribe(e => closed.Add(e.Command));
            // Find also returns inactive components, so this waits for the panel's GameObject
            // itself to be active.
            Harness.RunUntil(() => Harness.Find<T>() != null && Harness.Find<T>().gameObject.activeSelf);
            return Harness.Find<T>();
        }

        [Fact]
        public void OpenShowsOnlyTheMatchingPanelWithItsMessageAndRetryReachesTheCaller()
        {
            using (new Harness())
            {
                var closed = new List<GlobalModalCommand>();
                // The trailing true goes through as the panel's parameter; the key "ServerError"
                // picks the message key checked below.
                var panel = OpenAndWait<SystemErrorPanel>(GlobalModalPanel.SystemErrorPanel, true, "ServerError", closed, true);

                Assert.Equal(new[] { "SystemErrorPanel" }, Harness.All<AbstractPanel>().Where(p => p.gameObject.activeSelf).Select(p => p.GetType().Name));
                Assert.Equal("GlobalModal.SystemErrorPanel.ServerError.Message", panel.GetComponentsInChildren<UnityEngine.UI.Text>(true)[0].text);

                var second = new List<GlobalModalCommand>();
                // The test expects a second Open, made while a panel is already showing, to be
                // answered at once with Cancel.
                GlobalContainer.GlobalModalHandler.Open(GlobalModalPanel.InvalidSessionPanel, false, "Default").Subscribe(e => second.Add(e.Command));
                Assert.Equal(new[] { GlobalModalCommand.Cancel }, second);

                panel.Retry();
                Assert.Equal(new[] { GlobalModalCommand.Retry }, closed);
                // Once the Retry command is sent, the controller goes away within a few frames,
                // and only then is CurrentPanel null.
                Harness.RunUntil(() => Harness.Find<GlobalModalController>() == null);
                Assert.Null(GlobalContainer.GlobalModalHandler.CurrentPanel);
            }
        }

        [Fact]
        public void EachCommandDoesWhatItSays()
        {
            using (var h = new Harness())
            {
                // The Contact scene loads the player's status; answered, no error modal races the ones opened here.
                var server = h.Answer("PlayerStatus/Get", "{'PlayerID': 7}").Server;
                var closed = new List<GlobalModalCommand>();
                // The session is set first, so that the assertion after ClearSession proves it was
                // removed.
                GlobalContainer.SetPlayerIDAndSessionID(7, "session");
                OpenAndWait<InvalidSessionPanel>(GlobalModalPanel.InvalidSessionPanel, false, "Default", closed).ClearSession();
                Harness.RunUntil(() => SceneManager.GetActiveScene().name == "Login");
                Assert.Null(GlobalContainer.SessionID);

                GlobalContainer.SetMasterVersion("v1");
                OpenAndWait<InvalidMasterVersionPanel>(GlobalModalPanel.InvalidMasterVersionPanel, false, "Default", closed).ClearMaster();
                Assert.Null(GlobalContainer.MasterVersion);

                OpenAndWait<SystemErrorPanel>(GlobalModalPanel.SystemErrorPanel, false, "TimeOut", closed, false).TransitToCustomerSupportScene();
                Harness.RunUntil(() => SceneManager.GetActiveScene().name == "Contact");

                // The two unsigned values are Unix seconds one hour apart: 1500000000 is
                // 2017-07-14 02:40 UTC and 1500003600 is 03:40.
                var maintenance = OpenAndWait<MaintenancePanel>(GlobalModalPanel.MaintenancePanel, false, "Default", closed, 1500000000u, 1500003600u, "http://127.0.0.1/site");
                var times = maintenance.GetComponentsInChildren<UnityEngine.UI.Text>(true).Select(t => t.text).ToArray();
                // The panel shows these times in local time as yyyy/MM/dd HH:mm, so the expected
                // text is converted the same way.
                Assert.Contains(new System.DateTime(2017, 7, 14, 2, 40, 0, System.DateTimeKind.Utc).ToLocalTime().ToString("yyyy/MM/dd HH:mm"), times);
                Assert.Contains(new System.DateTime(2017, 7, 14, 3, 40, 0, System.DateTimeKind.Utc).ToLocalTime().ToString("yyyy/MM/dd HH:mm"), times);
                var printed = Harness.Printed(() =>
                {
                    maintenance.TransitToOfficialWeb();
                    Harness.RunUntil(() => SceneManager.GetActiveScene().name == "Login");
                });
                Assert.Contains("OpenURL: http://127.0.0.1/site", printed);

                // The commands appear in the order the four panels were closed.
                Assert.Equal(new[] { GlobalModalCommand.ClearSession, GlobalModalCommand.ClearMaster, GlobalModalCommand.TransitToCustomerSupportScene, GlobalModalCommand.TransitToOfficialWebsite }, closed);
            }
        }
    }
}
