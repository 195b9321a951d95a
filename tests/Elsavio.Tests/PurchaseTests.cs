using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.Aiming;
using Elsavio.Core.Game.Player;
using Elsavio.Core.Game.PushNotification;
using GooglePlayGames;
using UniRx;
using UnityEngine;
using Xunit;

namespace Elsavio.Tests
{
    public class PurchaseTests
    {
        private static List<T> Collect<T>(UniRx.IObservable<T> source, List<Exception> errors = null)
        {
            var values = new List<T>();
            source.Subscribe(values.Add, e => { if (errors != null) errors.Add(e); });
            return values;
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
                Collect(PushNotification.WebApiRequester.Configure(new[] { TargetFlag.MaxStamina, TargetFlag.PrivateChatReceived }, new[] { TimeFlag.HOUR_22_23 }));
                var config = Collect(PushNotification.WebApiRequester.GetConfig());
                var manager = GlobalContainer.NotificationManager;
                Harness.RunUntil(() => config.Count == 1 && h.Requests("PushNotification/SetIdentifier").Any());

                var fields = h.Requests("PushNotification/Configure").Single().Fields;
                Assert.Equal(new[] { "1", "5" }, fields.Where(f => f.Key == "TargetFlags").Select(f => f.Value));
                Assert.Equal(new[] { "6" }, fields.Where(f => f.Key == "TimeFlags").Select(f => f.Value));
                Assert.Equal(new[] { TargetFlag.PrivateChatReceived }, config[0].TargetFlags);
                Assert.Equal(new[] { TimeFlag.HOUR_70_09, TimeFlag.HOUR_22_23 }, config[0].TimeFlags);
                var registered = h.Requests("PushNotification/SetIdentifier").Single();
                Assert.Equal(SystemInfo.deviceUniqueIdentifier, registered.Field("Identifier"));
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
                Harness.RunUntil(() => reported.Count == before + 1);
                play.CompleteAchievementTutorial();
                play.CompleteAchievementArena();
                var closed = Collect(play.ShowAchievements());
                Harness.RunUntil(() => closed.Count == 1);

                Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_TUTORIAL", "YOUR_ACHIEVEMENT_ID_ARENA" }, reported.Skip(before).Select(r => r.Key));
                Assert.True(closed[0]);
            }
        }
    }
}
