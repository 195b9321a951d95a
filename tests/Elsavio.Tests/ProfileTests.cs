/*
 * Drives the player-facing panels of the main page against canned server answers: profile,
 * notices, present box, quests, daily appeals and sound settings. Each test builds a Harness and
 * registers a JSON answer per API path with Answer. It then opens a screen, taps its parts and
 * waits with RunUntil until the UI or the recorded requests reach the expected state, and only
 * then asserts. The private helpers look up named parts on a component, and Main opens the main
 * page with a given player status and returns one controller from it. A later Answer for a path is
 * what the next request to that path receives, which lets a test turn a success into an error
 * partway through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.Core.Game.DailyAppeal;
using Elsavio.Core.Game.Sound;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Elsavio.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// One possession object shared by several answers; its Num of 5 is what the reward rows
        /// show as "x5".
        /// </summary>
        private const string Reward = "{'Category': 9, 'ID': 3, 'Num': 5}";

        /// <summary>
        /// Creates a bare GameObject named after the component type, adds the component and runs
        /// one engine frame before returning it, for screens tested outside any scene.
        /// </summary>
        private static T Add<T>() where T : Component
        {
            var component = new GameObject(typeof(T).Name).AddComponent<T>();
            EngineLoop.RunFrame();
            return component;
        }

        /// <summary>
        /// Unity's GetComponentsInChildren without its flag skips inactive objects and includes the
        /// wrapper itself, so this counts only the rows currently shown, and a count check on it
        /// waits for rows to appear or disappear.
        /// </summary>
        private static T[] Rows<T>(Component owner, string wrapper) where T : Component
        {
            return Harness.Part(owner, wrapper).GetComponentsInChildren<T>();
        }

        private static string Text(Component owner, string field)
        {
            return Harness.Part<Text>(owner, field).text;
        }

        /// <summary>The part of scene Main, as the host builds it, that the page holds under the field.</summary>
        private static T Main<T>(Harness h, string field, string status = "{'PlayerID': 7, 'Name': 'Ann', 'Level': 10, 'TutorialStep': 60}") where T : Component
        {
            // The status JSON becomes the signed-in player's status; only the profile test passes
            // its own, since it needs levels and experience.
            return Harness.Part<T>(MainPageTests.Open(h, status), field);
        }

        [Fact]
        public void ProfileShowsThePlayerAndChangesNameAndAvatar()
        {
            using (var h = new Harness())
            {
                h.Answer("Master/LevelMaster", "{'MasterVersion': 'm1', 'PlayerLevels': [{'Level': 3, 'Exp': 120}], 'CharacterLevels': [], 'PlayerVipLevels': [{'Level': 2, 'Exp': 50}]}")
                    .Answer("Player/ChangeName", "{'Error': null}")
                    .Answer("Character/List", "{'PlayerCharacters': [{'ID': 11, 'CharacterID': 101}, {'ID': 12, 'CharacterID': 205}]}")
                    .Answer("Player/ChangeAvatar", "{'PlayerID': 7, 'AvatarCharacterID': 205}");
                // Level 3 with 40 experience in the level and VIP level 2 with 10, against a level
                // master needing 120 and 50, so the seven texts below read 3, 40, 120, player ID
                // 7, 2, 10, 50.
                var profile = Main<PlayerStatusController>(h, "playerStatusController", "{'PlayerID': 7, 'Name': 'Ann', 'Level': 3, 'ExpInLevel': 40, 'VipLevel': 2, 'VipExpInLevel': 10, 'AvatarCharacterID': 101, 'TutorialStep': 60}");
                // The status and the master arrive asynchronously, so the level text is waited on
                // before the other fields are read.
                Harness.RunUntil(() => Text(profile, "txtPlayerLevel") == "3");
                Assert.Equal(new[] { "3", "40", "120", "7", "2", "10", "50" }, new[] { "txtPlayerLevel", "txtCurrentPlayerExp", "txtNeedPlayerExp", "txtAccountId", "txtVipLevel", "txtCurrentVipExp", "txtNeedVipExp" }.Select(f => Text(profile, f)));

                var namePanel = Harness.Part<ChangeNamePanel>(profile, "changeNamePanel");
                // Each attempt taps the profile's change-name button again, types into the panel's
                // input and taps Decide, so the accepted and the rejected name go through the same
                // path.
                Action<string> decide = name =>
                {
                    Harness.Tap(Harness.Part<BtnCommon>(profile, "btnChangeName"));
                    Harness.Part<InputField>(namePanel, "inputName").text = name;
                    Harness.Tap(Harness.Part<BtnCommon>(namePanel, "btnDecide"));
                };
                decide("Bob");
                Harness.RunUntil(() => Text(profile, "txtPlayerName") == "Bob");
                // The typed name is posted as the Name field of exactly one ChangeName request.
                Assert.Equal("Bob", h.Requests("Player/ChangeName").Single().Field("Name"));
                var alert = Harness.Part(profile, "ngWordAlert");
                // Hiding the NG-word alert first means the wait below can only end when the
                // rejected attempt shows it again.
                alert.SetActive(false);
                h.Answer("Player/ChangeName", "{'Error': {'IncludingNgWordInName': true}}");
                decide("Bad");
                Harness.RunUntil(() => alert.activeSelf);
                // A rejected name leaves the shown name at the last accepted one.
                Assert.Equal("Bob", Text(profile, "txtPlayerName"));

                var avatarPanel = Harness.Part<ChangeAvatarPanel>(profile, "changeAvatarPanel");
                Harness.Tap(Harness.Part<BtnCommon>(profile, "btnChangeAvatar"));
                // One row per owned character from Character/List, two here.
                Harness.RunUntil(() => Rows<BtnCommon>(avatarPanel, "avatarWrapper").Length == 2);
                Harness.Tap(Rows<BtnCommon>(avatarPanel, "avatarWrapper")[1]);
                Harness.RunUntil(() => h.Requests("Player/ChangeAvatar").Any() && !Harness.Part(profile, "processing").activeSelf);
                // Choosing the second row posts that row's owned-character ID, 12, not its
                // CharacterID 205; the wait above also requires the processing overlay to be
                // hidden again.
                Assert.Equal("12", h.Requests("Player/ChangeAvatar").Single().Field("PlayerCharacterID"));

                // The push settings show the server's flags; Decide posts those ticked.
                h.Answer("PushNotification/GetConfig", "{'TargetFlags': [5], 'TimeFlags': [1, 6]}").Answer("PushNotification/Configure", "{}");
                var push = Harness.Part<PushNotificationSettingPanel>(profile, "pushNotificationSettingPanel");
                Harness.Tap(Harness.Part<BtnCommon>(profile, "btnPushNotification"));
                // The true argument includes inactive toggles; the server's flags tick three of
                // them, one target flag and two time flags.
                Harness.RunUntil(() => push.GetComponentsInChildren<Toggle>(true).Count(t => t.isOn) == 3);
                // Ticking the first target toggle adds flag 1 to the server's 5, so Configure
                // posts target flags 1 and 5 and the untouched time flags 1 and 6, each value as
                // its own field, in that order.
                Harness.Tap(Harness.Part<Toggle>(push, "targetToggles0"));
                Harness.Tap(Harness.Part<BtnCommon>(push, "btnDecide"));
                Harness.RunUntil(() => h.Requests("PushNotification/Configure").Any());
                Assert.Equal(new[] { "TargetFlags=1", "TargetFlags=5", "TimeFlags=1", "TimeFlags=6" }, h.Requests("PushNotification/Configure").Single().Fields.Select(f => f.Key + "=" + f.Value));
            }
        }

        [Fact]
        public void NoticesListMarkReadByCategoryReceiveRewardsAndCountDown()
        {
            using (var h = new Harness())
            {
                // Shared by all four notices, so every panel shows the same date.
                const uint openedAt = 1500033600;
                // The text master supplies only the reward notice's title key, which becomes the
                // reward modal's title; notice 3 is already read.
                h.Answer("Master/TextMaster", "{'MasterVersion': 'm1', 'DynamicTexts': [{'Key': 'Notice.Gift', 'Text': 'A gift'}]}")
                    .Answer("Information/List", "{'Informations': [" +
                        "{'ID': 1, 'Category': 'Event', 'TitleTextKey': 'Notice.Event1', 'OpenedAt': " + openedAt + "}," +
                        "{'ID': 2, 'Category': 'Event', 'TitleTextKey': 'Notice.Event2', 'OpenedAt': " + openedAt + "}," +
                        "{'ID': 3, 'Category': 'Important', 'TitleTextKey': 'Notice.Important', 'OpenedAt': " + openedAt + ", 'HasReadInformation': true}," +
                        "{'ID': 4, 'Category': 'Reward', 'TitleTextKey': 'Notice.Gift', 'OpenedAt': " + openedAt + "}]}")
                    .Answer("Information/Read", "{'ConfirmedAt': 1}")
                    .Answer("Information/ReceiveReward", "{'InformationID': 4, 'InformationRewards': [" + Reward + "]}");
                // After the page's opening the notices open on the unreceived reward and receive it.
                var notices = Main<InformationController>(h, "informationController");
                // Three unread notices, IDs 1, 2 and 4, make the first count; receiving notice 4's
                // reward then brings it to 2.
                Harness.RunUntil(() => Text(notices, "txtNoticeNum") == "3");
                var modal = Harness.Part<GetRewardModal>(notices, "getRewardModal");
                Harness.RunUntil(() => Rows<SellItem>(modal, "rewardWrapper").Length == 1);
                Assert.Equal("4", h.Requests("Information/ReceiveReward").Single().Field("InformationID"));
                Assert.Equal("A gift", Text(modal, "txtTitle"));
                // The received object's Num of 5 appears as "x5" in the modal's single row.
                Assert.Equal("x5", Text(Rows<SellItem>(modal, "rewardWrapper").Single(), "txtNum"));
                Assert.Equal("2", Text(notices, "txtNoticeNum"));

                var panels = Rows<InformationPanel>(notices, "informationPanelWrapper");
                var date = DateTimeOffset.FromUnixTimeSeconds(openedAt).LocalDateTime;
                // The date is the opening time in local time, formatted year/month/day without
                // zero padding.
                Assert.Equal(date.Year + "/" + date.Month + "/" + date.Day, Text(panels[0], "txtDate"));
                var marks = new[] { "iconUnread", "iconUnreceived", "labelImportant", "labelEvent", "labelCampaign", "labelApology", "labelPresent", "labelGacha" };
                // The two unread event notices show the unread icon with the event label, the read
                // important one only its label, and the received reward notice the apology label;
                // all eight marks are checked, so any extra active one fails.
                Assert.Equal(new[] { "iconUnread labelEvent", "iconUnread labelEvent", "labelImportant", "labelApology" }, panels.Select(p => string.Join(" ", marks.Where(m => Harness.Part(p, m).activeSelf))));
                // Opening the three remaining notices counts down at once, without a wait, and
                // hides the notice icon at zero.
                Harness.Tap(panels[0]);
                Harness.Tap(panels[1]);
                Harness.Tap(panels[2]);
                Assert.Equal("0", Text(notices, "txtNoticeNum"));
                Assert.False(Harness.Part(notices, "iconNotice").activeSelf);
                Harness.RunUntil(() => h.Requests("Information/Read").Any());
                // The reads go out as a single Information/Read request with a Categories field of
                // "2".
                Assert.Equal("2", h.Requests("Information/Read").Single().Field("Categories"));
            }
        }

        [Fact]
        public void PresentBoxListsReceivesOneAndReceivesAll()
        {
            using (var h = new Harness())
            {
                // The second box holds the shared reward plus one more object, so receiving it
                // lists two rows.
                const string first = "{'ID': 1, 'TextKey': 'Present.First', 'PossessionObjects': [" + Reward + "]}";
                const string second = "{'ID': 2, 'TextKey': 'Present.Second', 'PossessionObjects': [" + Reward + ", {'Category': 9, 'ID': 4, 'Num': 1}]}";
                // Receive moves the first box out and leaves the second; ReceiveCollectively
                // empties the list.
                h.Answer("PresentBox/List", "{'PresentBoxes': [" + first + ", " + second + "]}")
                    .Answer("PresentBox/Receive", "{'ReceivedPresentBoxes': [" + first + "], 'PresentBoxes': [" + second + "]}")
                    .Answer("PresentBox/ReceiveCollectively", "{'ReceivedPresentBoxes': [" + second + "], 'PresentBoxes': []}");
                var presents = Main<PresentBoxController>(h, "presentBoxController");
                Harness.RunUntil(() => Rows<PresentBoxPiece>(presents, "presentWrapper").Length == 2);
                Assert.Equal("2", Text(presents, "txtNoticeNum"));

                var modal = Harness.Part<GetRewardModal>(presents, "getRewardModal");
                Harness.Tap(Harness.Part<BtnCommon>(Rows<PresentBoxPiece>(presents, "presentWrapper")[0], "btnReceive"));
                // Both the reward row and the shrinking list are waited on, as each changes only
                // after the Receive answer.
                Harness.RunUntil(() => Rows<SellItem>(modal, "rewardWrapper").Length == 1 && Rows<PresentBoxPiece>(presents, "presentWrapper").Length == 1);
                // Only the tapped box's ID is posted.
                Assert.Equal("1", h.Requests("PresentBox/Receive").Single().Field("PresentBoxIDs"));
                Assert.Equal("1", Text(presents, "txtNoticeNum"));

                var bulk = Harness.Part<PresentBoxBulkReceivePanel>(presents, "bulkReceivePanel");
                Harness.Tap(Harness.Part<BtnCommon>(presents, "btnReceiveAll"));
                Harness.RunUntil(() => Rows<SellItem>(bulk, "receiveItemWrapper").Length == 2);
                // The bulk panel lists the received box's objects in order: the shared reward at
                // 5, then the extra one at 1.
                Assert.Equal(new[] { "x5", "x1" }, Rows<SellItem>(bulk, "receiveItemWrapper").Select(item => Text(item, "txtNum")));
                Harness.RunUntil(() => Rows<PresentBoxPiece>(presents, "presentWrapper").Length == 0);
                Assert.True(Harness.Part(presents, "alertNoPresent").activeSelf);
            }
        }

        [Fact]
        public void QuestsCountTheAchievedAndReceivingShowsTheRewardAndTheNewQuest()
        {
            using (var h = new Harness())
            {
                // Quest 5 is achieved at 3 of 2 and quest 6 is in progress; receiving 5 returns it
                // as received plus a new quest 7 that has no CurrentNum.
                h.Answer("Quest/List", "{'Quests': [{'ID': 5, 'State': 'Achieved', 'CurrentNum': 3, 'TargetNum': 2, 'Rewards': [" + Reward + "]}, {'ID': 6, 'State': 'Progress', 'CurrentNum': 1, 'TargetNum': 2}]}")
                    .Answer("Quest/ReceiveReward", "{'Quest': {'ID': 5, 'State': 'Received', 'CurrentNum': 3, 'TargetNum': 2}, 'NewQuest': {'ID': 7, 'State': 'Progress', 'TargetNum': 4}}")
                    .Answer("Quest/DailyList", "{'Quests': [{'ID': 8, 'State': 'Achieved', 'CurrentNum': 1, 'TargetNum': 1, 'Rewards': [{'Category': 9, 'ID': 4, 'Num': 2}]}]}")
                    .Answer("Quest/ReceiveDailyReward", "{'Quest': {'ID': 8, 'State': 'Received', 'CurrentNum': 1, 'TargetNum': 1}}");
                var quests = Main<QuestController>(h, "questController");
                // Only the achieved quest counts, so the badge reads 1.
                Harness.RunUntil(() => Text(quests, "txtNoticeNum") == "1");
                // Progress is capped at the target: 3 of 2 reads "2/2".
                Assert.Equal(new[] { "2/2", "1/2" }, Rows<QuestPiece>(quests, "questWrapper").Select(q => Text(q, "txtProgress")));
                Harness.Tap(Harness.Part<BtnCommon>(Rows<QuestPiece>(quests, "questWrapper")[0], "btnReceive"));
                Harness.RunUntil(() => Text(quests, "txtNoticeNum") == "0");
                Assert.Equal("5", h.Requests("Quest/ReceiveReward").Single().Field("QuestID"));
                // The received quest stays listed and the new one is appended, its missing
                // CurrentNum shown as 0.
                Assert.Equal(new[] { "2/2", "1/2", "0/4" }, Rows<QuestPiece>(quests, "questWrapper").Select(q => Text(q, "txtProgress")));
                Assert.Equal("x5", Text(Rows<SellItem>(Harness.Part(quests, "getRewardModal").transform, "rewardWrapper").Single(), "txtNum"));

                // The daily list is a sibling controller under the quest controller's parent, with
                // its own reward modal.
                var daily = Harness.Part<DailyQuestController>(quests.transform.parent, "dailyQuestController");
                Harness.Tap(Harness.Part<BtnCommon>(Rows<QuestPiece>(daily, "questWrapper").Single(), "btnReceive"));
                Harness.RunUntil(() => Rows<SellItem>(Harness.Part(daily, "getRewardModal").transform, "rewardWrapper").Length == 1);
                // Daily rewards go to a separate path with a DailyQuestID field.
                Assert.Equal("8", h.Requests("Quest/ReceiveDailyReward").Single().Field("DailyQuestID"));
            }
        }

        [Fact]
        public void DailyAppealsPostTheIdsAndDoNotShowTodayPostsTheId()
        {
            using (var h = new Harness())
            {
                h.Answer("DailyAppeal/GetDailyAppeals", "{'DailyAppeals': [{'ID': 'BegginerPurchase'}]}")
                    .Answer("DailyAppeal/DoNotShowToday", "{'DailyAppeal': {'ID': 'BeginnerStoryReward'}}");
                var server = h.Server;
                // The IDs are requested in the order given, and the result keeps only the appeal
                // the server returns.
                var appeals = Harness.Collect(Elsavio.DailyAppeal.WebApiRequester.GetDailyAppeals(new[] { DailyAppealID.BeginnerStoryReward, DailyAppealID.BegginerPurchase }));
                Harness.RunUntil(() => appeals.Count == 1);
                // Each ID is posted as its own DailyAppealIDs field holding the enum's number.
                Assert.Equal(new[] { "1", "2" }, h.Requests("DailyAppeal/GetDailyAppeals").Single().Fields.Where(f => f.Key == "DailyAppealIDs").Select(f => f.Value));
                Assert.Equal(DailyAppealID.BegginerPurchase, appeals[0].DailyAppeals.Single().ID);

                var modal = Add<BeginnerInsentiveModal>();
                var closed = Harness.Collect(modal.OnCloseModal);
                // With the do-not-show toggle on, closing both raises OnCloseModal once and posts
                // DoNotShowToday.
                Harness.Part<Toggle>(modal, "toggleNotShow").isOn = true;
                Harness.Tap(Harness.Part<BtnCommon>(modal, "btnClose"));
                Harness.RunUntil(() => closed.Count == 1 && h.Requests("DailyAppeal/DoNotShowToday").Any());
                // The modal posts the same number sent for BeginnerStoryReward above.
                Assert.Equal("1", h.Requests("DailyAppeal/DoNotShowToday").Single().Field("DailyAppealID"));
            }
        }

        [Fact]
        public void SoundSettingsChangeTheVolumesAndKeepThem()
        {
            using (var h = new Harness())
            {
                var panel = Add<SoundSettingPanel>();
                panel.OpenSoundSettingPanel();
                // Slider changes reach the sound manager at once, before the panel is closed.
                Harness.Part<Slider>(panel, "sliderBgm").value = 0.25f;
                Harness.Part<Slider>(panel, "sliderVoice").value = 0.5f;
                Assert.Equal(0.25f, GlobalContainer.SoundManager.GetVolume(SoundType.Bgm));
                Harness.Tap(Harness.Part<BtnCommon>(panel, "btnClose"));
                Harness.RunUntil(() => !panel.gameObject.activeSelf);

                // Clearing the container and reloading the setting shows what was kept: BGM 0.25,
                // voice 0.5 and SE at 1, which no slider here changed.
                GlobalContainer.Clear();
                SoundController.Instance.LoadSetting();
                Assert.Equal(new[] { 0.25f, 1f, 0.5f }, new[] { SoundType.Bgm, SoundType.SE, SoundType.Voice }.Select(GlobalContainer.SoundManager.GetVolume));
            }
        }
    }
}
