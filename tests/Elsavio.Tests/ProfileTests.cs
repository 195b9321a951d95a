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
        private const string Reward = "{'Category': 9, 'ID': 3, 'Num': 5}";

        private static T Add<T>() where T : Component
        {
            var component = new GameObject(typeof(T).Name).AddComponent<T>();
            EngineLoop.RunFrame();
            return component;
        }

        private static T[] Rows<T>(Component owner, string wrapper) where T : Component
        {
            return Harness.Part(owner, wrapper).GetComponentsInChildren<T>();
        }

        private static string Text(Component owner, string field)
        {
            return Harness.Part<Text>(owner, field).text;
        }

        [Fact]
        public void ProfileShowsThePlayerAndChangesNameAndAvatar()
        {
            using (var h = new Harness())
            {
                h.Answer("PlayerStatus/Get", "{'PlayerID': 7, 'Name': 'Ann', 'Level': 3, 'ExpInLevel': 40, 'VipLevel': 2, 'VipExpInLevel': 10, 'AvatarCharacterID': 101}")
                    .Answer("Master/ConfigMaster", "{'MasterVersion': 'm1', 'OfficialWikiUrl': ''}")
                    .Answer("Master/LevelMaster", "{'PlayerLevels': [{'Level': 3, 'Exp': 120}], 'CharacterLevels': [], 'PlayerVipLevels': [{'Level': 2, 'Exp': 50}]}")
                    .Answer("Player/ChangeName", "{'Error': null}")
                    .Answer("Character/List", "{'PlayerCharacters': [{'ID': 11, 'CharacterID': 101}, {'ID': 12, 'CharacterID': 205}]}")
                    .Answer("Player/ChangeAvatar", "{'PlayerID': 7, 'AvatarCharacterID': 205}");
                var server = h.Server;
                var config = Harness.Collect(GlobalContainer.MasterManager.ConfigMaster.Load(GlobalContainer.WebApiRequester));
                var levels = Harness.Collect(GlobalContainer.MasterManager.LevelMaster.Load(GlobalContainer.WebApiRequester));
                Harness.RunUntil(() => config.Count == 1 && levels.Count == 1 && PlayerInfo.Instance.isLoad);
                var profile = Add<PlayerStatusController>();
                Harness.Part(profile, "btnOpenPlayerStatus").AddComponent<Image>();
                profile.SetPlayerStatus(PlayerInfo.Instance.GetPlayerStatus());
                Assert.Equal(new[] { "3", "40", "120", "7", "2", "10", "50" }, new[] { "txtPlayerLevel", "txtCurrentPlayerExp", "txtNeedPlayerExp", "txtAccountId", "txtVipLevel", "txtCurrentVipExp", "txtNeedVipExp" }.Select(f => Text(profile, f)));

                var namePanel = Harness.Part<ChangeNamePanel>(profile, "changeNamePanel");
                Action<string> decide = name =>
                {
                    Harness.Tap(Harness.Part<BtnCommon>(profile, "btnChangeName"));
                    Harness.Part<InputField>(namePanel, "inputName").text = name;
                    Harness.Tap(Harness.Part<BtnCommon>(namePanel, "btnDecide"));
                };
                decide("Bob");
                Harness.RunUntil(() => Text(profile, "txtPlayerName") == "Bob");
                Assert.Equal("Bob", h.Requests("Player/ChangeName").Single().Field("Name"));
                var alert = Harness.Part(profile, "ngWordAlert");
                alert.SetActive(false);
                h.Answer("Player/ChangeName", "{'Error': {'IncludingNgWordInName': true}}");
                decide("Bad");
                Harness.RunUntil(() => alert.activeSelf);
                Assert.Equal("Bob", Text(profile, "txtPlayerName"));

                var avatarPanel = Harness.Part<ChangeAvatarPanel>(profile, "changeAvatarPanel");
                Harness.Tap(Harness.Part<BtnCommon>(profile, "btnChangeAvatar"));
                Harness.RunUntil(() => Rows<BtnCommon>(avatarPanel, "avatarWrapper").Length == 2);
                Harness.Tap(Rows<BtnCommon>(avatarPanel, "avatarWrapper")[1]);
                Harness.RunUntil(() => h.Requests("Player/ChangeAvatar").Any() && !Harness.Part(profile, "processing").activeSelf);
                Assert.Equal("12", h.Requests("Player/ChangeAvatar").Single().Field("PlayerCharacterID"));
            }
        }

        [Fact]
        public void NoticesListMarkReadByCategoryReceiveRewardsAndCountDown()
        {
            using (var h = new Harness())
            {
                const uint openedAt = 1500033600;
                h.Answer("Master/TextMaster", "{'DynamicTexts': [{'Key': 'Notice.Gift', 'Text': 'A gift'}]}")
                    .Answer("Information/List", "{'Informations': [" +
                        "{'ID': 1, 'Category': 'Event', 'TitleTextKey': 'Notice.Event1', 'OpenedAt': " + openedAt + "}," +
                        "{'ID': 2, 'Category': 'Event', 'TitleTextKey': 'Notice.Event2', 'OpenedAt': " + openedAt + "}," +
                        "{'ID': 3, 'Category': 'Important', 'TitleTextKey': 'Notice.Important', 'OpenedAt': " + openedAt + ", 'HasReadInformation': true}," +
                        "{'ID': 4, 'Category': 'Reward', 'TitleTextKey': 'Notice.Gift', 'OpenedAt': " + openedAt + "}]}")
                    .Answer("Information/Read", "{'ConfirmedAt': 1}")
                    .Answer("Information/ReceiveReward", "{'InformationID': 4, 'InformationRewards': [" + Reward + "]}");
                var server = h.Server;
                var notices = Add<InformationController>();
                Harness.Part(notices, "btnInformation").AddComponent<Image>();
                notices.Init();
                Harness.RunUntil(() => Text(notices, "txtNoticeNum") == "3");
                var labels = new[] { "labelEvent", "labelImportant", "labelApology" };
                foreach (var label in labels)
                {
                    Harness.Part(Harness.Part<InformationPanel>(notices, "informationPanelPref"), label).SetActive(false);
                }
                notices.OpenInformation();

                var panels = Rows<InformationPanel>(notices, "informationPanelWrapper");
                var date = DateTimeOffset.FromUnixTimeSeconds(openedAt).LocalDateTime;
                Assert.Equal(date.Year + "/" + date.Month + "/" + date.Day, Text(panels[0], "txtDate"));
                Assert.Equal(new[] { "labelEvent", "labelEvent", "labelImportant", "labelApology" }, panels.Select(p => labels.Single(l => Harness.Part(p, l).activeSelf)));
                Harness.Tap(panels[1]);
                Harness.Tap(panels[2]);
                Assert.Equal("1", Text(notices, "txtNoticeNum"));

                var modal = Harness.Part<GetRewardModal>(notices, "getRewardModal");
                modal.gameObject.SetActive(false);
                Harness.Tap(panels[3]);
                Harness.RunUntil(() => modal.gameObject.activeSelf);
                Assert.Equal("4", h.Requests("Information/ReceiveReward").Single().Field("InformationID"));
                Assert.Equal("A gift", Text(modal, "txtTitle"));
                Assert.Equal("x5", Text(Rows<SellItem>(modal, "rewardWrapper").Single(), "txtNum"));
                Assert.Equal("0", Text(notices, "txtNoticeNum"));
                Assert.False(Harness.Part(notices, "iconNotice").activeSelf);
                Assert.Equal("2", h.Requests("Information/Read").Single().Field("Categories"));
            }
        }

        [Fact]
        public void PresentBoxListsReceivesOneAndReceivesAll()
        {
            using (var h = new Harness())
            {
                const string first = "{'ID': 1, 'TextKey': 'Present.First', 'PossessionObjects': [" + Reward + "]}";
                const string second = "{'ID': 2, 'TextKey': 'Present.Second', 'PossessionObjects': [" + Reward + ", {'Category': 9, 'ID': 4, 'Num': 1}]}";
                h.Answer("PlayerStatus/Get", "{'PlayerID': 7}")
                    .Answer("PresentBox/List", "{'PresentBoxes': [" + first + ", " + second + "]}")
                    .Answer("PresentBox/Receive", "{'ReceivedPresentBoxes': [" + first + "], 'PresentBoxes': [" + second + "]}")
                    .Answer("PresentBox/ReceiveCollectively", "{'ReceivedPresentBoxes': [" + second + "], 'PresentBoxes': []}");
                var server = h.Server;
                var presents = Add<PresentBoxController>();
                presents.Init();
                Harness.RunUntil(() => Rows<PresentBoxPiece>(presents, "presentWrapper").Length == 2);
                Assert.Equal("2", Text(presents, "txtNoticeNum"));

                var modal = Harness.Part<GetRewardModal>(presents, "getRewardModal");
                modal.gameObject.SetActive(false);
                Harness.Tap(Harness.Part<BtnCommon>(Rows<PresentBoxPiece>(presents, "presentWrapper")[0], "btnReceive"));
                Harness.RunUntil(() => modal.gameObject.activeSelf && Rows<PresentBoxPiece>(presents, "presentWrapper").Length == 1);
                Assert.Equal("1", h.Requests("PresentBox/Receive").Single().Field("PresentBoxIDs"));
                Assert.Single(Rows<SellItem>(modal, "rewardWrapper"));

                var bulk = Harness.Part<PresentBoxBulkReceivePanel>(presents, "bulkReceivePanel");
                bulk.gameObject.SetActive(false);
                Harness.Tap(Harness.Part<BtnCommon>(presents, "btnReceiveAll"));
                Harness.RunUntil(() => bulk.gameObject.activeSelf);
                Assert.Equal(new[] { "x5", "x1" }, Rows<SellItem>(bulk, "receiveItemWrapper").Select(item => Text(item, "txtNum")));
                Harness.RunUntil(() => Rows<PresentBoxPiece>(presents, "presentWrapper").Length == 0);
                Assert.True(Harness.Part(presents, "alertNoPresent").activeSelf);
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
                var appeals = Harness.Collect(Elsavio.DailyAppeal.WebApiRequester.GetDailyAppeals(new[] { DailyAppealID.BeginnerStoryReward, DailyAppealID.BegginerPurchase }));
                Harness.RunUntil(() => appeals.Count == 1);
                Assert.Equal(new[] { "1", "2" }, h.Requests("DailyAppeal/GetDailyAppeals").Single().Fields.Where(f => f.Key == "DailyAppealIDs").Select(f => f.Value));
                Assert.Equal(DailyAppealID.BegginerPurchase, appeals[0].DailyAppeals.Single().ID);

                var modal = Add<BeginnerInsentiveModal>();
                var closed = Harness.Collect(modal.OnCloseModal);
                Harness.Part<Toggle>(modal, "toggleNotShow").isOn = true;
                Harness.Tap(Harness.Part<BtnCommon>(modal, "btnClose"));
                Harness.RunUntil(() => closed.Count == 1 && h.Requests("DailyAppeal/DoNotShowToday").Any());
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
                Harness.Part<Slider>(panel, "sliderBgm").value = 0.25f;
                Harness.Part<Slider>(panel, "sliderVoice").value = 0.5f;
                Assert.Equal(0.25f, GlobalContainer.SoundManager.GetVolume(SoundType.Bgm));
                Harness.Tap(Harness.Part<BtnCommon>(panel, "btnClose"));
                Harness.RunUntil(() => !panel.gameObject.activeSelf);

                GlobalContainer.Clear();
                SoundController.Instance.LoadSetting();
                Assert.Equal(new[] { 0.25f, 1f, 0.5f }, new[] { SoundType.Bgm, SoundType.SE, SoundType.Voice }.Select(GlobalContainer.SoundManager.GetVolume));
            }
        }
    }
}
