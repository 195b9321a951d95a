using System.Linq;
using System.Reflection;
using Elsavio.Core.Game.RaidBoss;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using Xunit;
using GuildData = Elsavio.Core.WebApi.Response.Guild.Guild;

namespace Elsavio.Tests
{
    public class RaidBossTests
    {
        /// <summary>What sign-in leaves: the session and the player's status (ID 7, guild 5).</summary>
        private static void SignIn(Harness h, string status = "{'PlayerID': 7, 'Name': 'Ann', 'GuildID': 5}")
        {
            h.Answer("PlayerStatus/Get", status);
            var server = h.Server;
            GlobalContainer.SetPlayerIDAndSessionID(7, "session");
            Harness.RunUntil(() => PlayerInfo.Instance.isLoad);
        }

        /// <summary>Fills an array field as the prefab does: count parts named after the field.</summary>
        private static void Fill(Component owner, string name, int count)
        {
            var field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
            var type = field.FieldType.GetElementType();
            var parts = System.Array.CreateInstance(type, count);
            for (var i = 0; i < count; i++)
            {
                parts.SetValue(type == typeof(Sprite) ? (object)Resources.Load<Sprite>(name + i) : new GameObject(name + i).AddComponent(type), i);
            }
            field.SetValue(owner, parts);
        }

        [Fact]
        public void RewardCalculatorTellsTheDamageToTheNextTierAndAppliesTheTiers()
        {
            var calculator = new RaidBossRewardCalculator();
            Assert.Equal(30u, calculator.GetRemainingDamageToNextDamageRatioBonus(null, 1000, RaidBossGroupType.HanbokoEvent));
            Assert.Equal(50u, calculator.GetRemainingDamageToNextDamageRatioBonus(100, 1000, RaidBossGroupType.Guild));
            Assert.Null(calculator.GetRemainingDamageToNextDamageRatioBonus(150, 1000, RaidBossGroupType.Guild));
            Assert.Equal(40u, calculator.ApplyDamageRatioBonusToGuildPoint(10, 0.2f));
            Assert.Equal(6u, calculator.ApplyDamageRatioBonusToMiniBPRecoveryItemNum(2, 0.1f));
            Assert.Equal(1u, calculator.ApplyDamageRatioBonusToSoulNum(1, 0.01f));
            Assert.Equal(50u, calculator.ApplyDamageRationBonusToEventPoint(10, 0.05f));
        }

        [Fact]
        public void RankPanelsShowTheRankFromThePointsAndTheProgressToTheNext()
        {
            using (new Harness())
            {
                foreach (var panel in new MonoBehaviour[] { new GameObject("GuildPoint").AddComponent<GuildPointPanel>(), new GameObject("RaidGuildRank").AddComponent<RaidGuildRankPanel>() })
                {
                    Fill(panel, "guildRankSpriteList", 6);
                    var bar = Harness.Part<RectTransform>(panel, "detailGuildPointBar");
                    foreach (var width in panel.GetComponentsInChildren<RectTransform>().Where(t => t.name.EndsWith("uildPointBar")))
                    {
                        width.sizeDelta = new Vector2(300, 10);
                    }
                    var rank = Harness.Part<UnityEngine.UI.Image>(panel, "imgGuildRank");
                    var set = panel.GetType().GetMethod("SetGuildRank");

                    set.Invoke(panel, new object[] { new GuildData { CooperationPoint = 450 } });
                    Assert.Equal("guildRankSpriteList3", rank.sprite.name);
                    Assert.Equal(new[] { "450", "600" }, new[] { "txtCurrentGuildPoint", "txtNeedGuildPoint" }.Select(f => Harness.Part<UnityEngine.UI.Text>(panel, f).text));
                    Assert.Equal(-75f, bar.localPosition.x);

                    set.Invoke(panel, new object[] { new GuildData { CooperationPoint = 1500 } });
                    Assert.Equal("guildRankSpriteList0", rank.sprite.name);
                    Assert.Equal("0", Harness.Part<UnityEngine.UI.Text>(panel, "txtNeedGuildPoint").text);
                    Assert.Equal(0f, bar.localPosition.x);

                    set.Invoke(panel, new object[] { new GuildData { CooperationPoint = 0 } });
                    Assert.Equal("guildRankSpriteList5", rank.sprite.name);
                    Assert.Equal("100", Harness.Part<UnityEngine.UI.Text>(panel, "txtNeedGuildPoint").text);
                }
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
                var panel = new GameObject("GuildInfo").AddComponent<GuildInfoPanel>();
                var buttons = new[] { "btnJoin", "btnRequest", "btnCancelRequest" }.Select(f => Harness.Part<BtnCommon>(panel, f)).ToArray();
                System.Func<bool[]> shown = () => buttons.Select(b => b.gameObject.activeSelf).ToArray();
                EngineLoop.RunFrame();

                panel.SetGuildInfo(new GuildData { ID = 5, Category = Core.Game.Guild.GuildCategory.NormalOpen }, false);
                Assert.Equal(new[] { false, false, false }, shown());
                panel.SetGuildInfo(new GuildData { ID = 1, Name = "x", Category = Core.Game.Guild.GuildCategory.Beginner }, false);
                Assert.Equal(new[] { false, false, false }, shown());
                Assert.Equal("UI.Noun.BeginnerGuildName", Harness.Part<UnityEngine.UI.Text>(panel, "txtGuildName").text);

                panel.SetGuildInfo(new GuildData { ID = 9, Category = Core.Game.Guild.GuildCategory.NormalClose }, false);
                Assert.Equal(new[] { false, true, false }, shown());
                var requested = 0;
                panel.OnRequestGuild.Subscribe(_ => requested++);
                Harness.Tap(buttons[1]);
                Harness.RunUntil(() => buttons[2].gameObject.activeSelf);
                Assert.Equal(new[] { false, false, true }, shown());
                Assert.Equal(1, requested);
                Assert.Equal("9", h.Requests("Guild/Request").Single().Field("GuildID"));
                Harness.Tap(buttons[2]);
                Harness.RunUntil(() => buttons[1].gameObject.activeSelf);
                Assert.Single(h.Requests("Guild/CancelRequest"));

                panel.SetGuildInfo(new GuildData { ID = 8, Category = Core.Game.Guild.GuildCategory.NormalOpen }, false);
                Assert.Equal(new[] { true, false, false }, shown());
                Harness.Tap(buttons[0]);
                Harness.RunUntil(() => panel == null);
                Assert.Equal("8", h.Requests("Guild/Join").Single().Field("GuildID"));
            }
        }
    }
}
