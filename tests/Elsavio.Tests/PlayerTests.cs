/*
 * Tests the player-side game logic in two styles. The recovery handlers, the stepped payment
 * calculator, tutorial bit flags and shop clusters are checked as pure calculations on fixed
 * inputs. Player info, repositories, a scene-loading button and the menu are instead driven
 * through a Harness that answers named server endpoints with canned JSON. Harness.Collect records
 * each value an observable emits, and Harness.RunUntil keeps running until its condition holds. So
 * each of those tests subscribes first, then runs, then asserts on the recorded values inside a
 * using block that disposes the harness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.Core.Game.Event;
using Elsavio.Core.Game.Event.ArenaEvent;
using Elsavio.Core.Game.Player;
using Elsavio.Core.WebApi.Response;
using Elsavio.UI;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

namespace Elsavio.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// Casting truncates to whole seconds, so spans are compared in the same integer unit as
        /// the uint timestamps below.
        /// </summary>
        private static uint Seconds(TimeSpan span)
        {
            return (uint)span.TotalSeconds;
        }

        [Fact]
        public void RecoveryRisesOnePerSpanUpToTheCapAndTellsTheNextAndFullTimes()
        {
            // Fixed start time; every later time is t0 plus whole multiples of a span, so no
            // result depends on the clock.
            const uint t0 = 1500000000;
            var span = Seconds(Core.Game.Player.Constant.STAMINA_RECOVERY_TIME_SPAN);
            var stamina = new StaminaHandler();
            // From 10, an elapsed time of 3*span-1 holds two whole spans, so the value rises by 2
            // to 12; the partial third span adds nothing.
            Assert.Equal(12, stamina.CurrentValue(1, 10, t0, t0 + 3 * span - 1));
            // The first argument sets the cap: 1 gives 60 and 2 gives 61. A value already above
            // the cap, 70, is kept rather than lowered.
            Assert.Equal(60, stamina.CurrentValue(1, 10, t0, t0 + 1000 * span));
            Assert.Equal(61, stamina.CurrentValue(2, 60, t0, t0 + 1000 * span));
            Assert.Equal(70, stamina.CurrentValue(1, 70, t0, t0 + 1000 * span));
            // One second short of a span, the next point is exactly one second away.
            Assert.Equal(TimeSpan.FromSeconds(1), stamina.GetTimeToNextIncrease(1, 10, t0, t0 + span - 1));
            // From 10, fifty spans reach the cap of 60, so there is no next increase and full
            // recovery is at t0 + 50 * span. A value already at the cap reports a full time of 0.
            Assert.Null(stamina.GetTimeToNextIncrease(1, 10, t0, t0 + 50 * span));
            Assert.Equal(t0 + 50 * span, stamina.GetFullRecoveredAt(1, 10, t0));
            Assert.Equal(0u, stamina.GetFullRecoveredAt(1, 60, t0));

            span = Seconds(Core.Game.Player.Constant.BP_RECOVERY_TIME_SPAN);
            var bp = new BPHandler();
            // BP caps at 3: from 1, one span gives 2, and from 0, ten spans stop at 3. Full
            // recovery from 1 takes two spans.
            Assert.Equal(2, bp.CurrentValue(1, t0, t0 + span));
            Assert.Equal(3, bp.CurrentValue(0, t0, t0 + 10 * span));
            Assert.Equal(t0 + 2 * span, bp.GetFullRecoveredAt(1, t0));
            Assert.Equal(0u, bp.GetFullRecoveredAt(3, t0));

            span = Seconds(Core.Game.Player.Constant.ACTION_LEVEL_POINT_RECOVERY_TIME_SPAN);
            var point = new ActionLevelPointHandler();
            // Here the third argument is the cap: 4 plus three spans would be 7 but stops at 5.
            // With cap 9 and exactly two spans elapsed, the next increase is a whole span away.
            Assert.Equal(5, point.CurrentValue(4, t0, 5, t0 + 3 * span));
            Assert.Equal(TimeSpan.FromSeconds(span), point.GetTimeToNextIncrease(4, t0, 9, t0 + 2 * span));
            Assert.Equal(0u, point.GetFullRecoveredAt(9, t0, 9));

            span = Seconds(Core.Game.Event.ArenaEvent.Constant.ARENA_EVENT_BP_RECOVERY_TIME_SPAN);
            var eventBp = new ArenaEventBPHandler();
            // From 0, one and a half spans give 1, with half a span (integer halving) left until
            // the next point. Full recovery at three spans means this cap is 3.
            Assert.Equal(1, eventBp.CurrentValue(0, t0, t0 + span + span / 2));
            Assert.Equal(TimeSpan.FromSeconds(span / 2), eventBp.GetTimeToNextIncrease(0, t0, t0 + span + span / 2));
            Assert.Equal(t0 + 3 * span, eventBp.GetFullRecoveredAt(0, t0));
        }

        [Fact]
        public void RepeatedPaymentsCostMoreInSteps()
        {
            // With base 10 the price is 10 for counts 0 to 2, 15 for 3 to 6, 20 for 7 to 10 and 30
            // at 11. Base 5 at count 3 gives 7, so the 1.5 step rounds 7.5 down.
            var calculator = new RepeatablePaymentCalculator(10);
            Assert.Equal(new uint[] { 10, 10, 15, 15, 20, 20, 30 }, new ushort[] { 0, 2, 3, 6, 7, 10, 11 }.Select(calculator.GetPaymentNum));
            Assert.Equal(7u, new RepeatablePaymentCalculator(5).GetPaymentNum(3));
        }

        [Fact]
        public void TutorialFlagNIsBitNMinusOneAndConfirmsOnce()
        {
            // Raw value 2 sets only bit 1, which is RaidBossFirstAccess. Confirming
            // ArenaFirstAccess sets bit 0, giving 3. Confirm returns true the first time and false
            // once the bit is already set.
            var flags = new TutorialFlagsHandler(2);
            Assert.True(flags.HasAlreadyConfirmed(TutorialFlag.RaidBossFirstAccess));
            Assert.False(flags.HasAlreadyConfirmed(TutorialFlag.ArenaFirstAccess));
            Assert.True(flags.Confirm(TutorialFlag.ArenaFirstAccess));
            Assert.False(flags.Confirm(TutorialFlag.ArenaFirstAccess));
            Assert.Equal(3u, flags.ToUInt32());
        }

        [Fact]
        public void PlayerClusterIsTheHighestWhoseLevelIsReached()
        {
            // With argument 2, level 60 gives cluster 7 and level 44 gives 5. With argument 1, the
            // clusters start at levels 1, 21, 36 and 45.
            Assert.Equal(7, new PlayerCluster(60).GetShopCluster(2));
            Assert.Equal(5, new PlayerCluster(44).GetShopCluster(2));
            Assert.Equal(new ushort[] { 1, 21, 36, 45 }, PlayerCluster.GetMinPlayerLevelAtShopClusters(1));
        }

        [Fact]
        public void PlayerInfoLoadsTheStatusAndKeepsGemAndGoldChanges()
        {
            using (var h = new Harness())
            {
                // The canned reply uses single-quoted JSON. TutorialStep 50 is expected to read as
                // Purchased, and TutorialFlags 2 as in the flags test.
                h.Answer("PlayerStatus/Get", "{'PlayerID': 7, 'Name': 'Ann', 'Level': 3, 'TotalGem': 100, 'Gold': 500, 'TutorialStep': 50, 'TutorialFlags': 2}");
                var server = h.Server;
                var info = PlayerInfo.Instance;
                // Subscribing before running ensures the emission made on load is recorded.
                var statuses = Harness.Collect(info.OnChangePlayerStatus);
                var gems = Harness.Collect(info.OnChangedGem);
                var golds = Harness.Collect(info.OnChangedGold);
                Harness.RunUntil(() => info.isLoad);

                Assert.Equal("Ann", Assert.Single(statuses).Name);
                Assert.Same(statuses[0], info.GetPlayerStatus());
                Assert.Equal(TutorialStep.Purchased, info.GetTutorialStep());
                Assert.True(info.IsConfirmedTutorialFlag(TutorialFlag.RaidBossFirstAccess));
                Assert.False(info.IsConfirmedTutorialFlag(TutorialFlag.ArenaFirstAccess));
                info.ChangeHaveGem(-30);
                info.ChangeHaveGold(25);
                Assert.Equal(70u, info.HaveGem);
                Assert.Equal(525u, info.HaveGold);
                // The gem and gold streams emit the loaded value first, then each new total: 100
                // minus 30 is 70, and 500 plus 25 is 525.
                Assert.Equal(new uint[] { 100, 70 }, gems);
                Assert.Equal(new uint[] { 500, 525 }, golds);
            }
        }

        [Fact]
        public void RepositoriesFetchTheStatusCharactersAndInventory()
        {
            using (var h = new Harness())
            {
                h.Answer("PlayerStatus/Get", "{'PlayerID': 7}")
                    .Answer("PlayerStatus/GetOther", "{'PlayerID': 9, 'Name': 'Bob'}")
                    .Answer("Character/List", "{'PlayerCharacters': [{'ID': 11, 'CharacterID': 101, 'Level': 5}, {'ID': 12, 'CharacterID': 102}]}")
                    .Answer("Inventory/Get", "{'PossessionObjects': [{'Category': 5, 'ID': 2, 'Num': 4}]}");
                var server = h.Server;
                var repositories = GlobalContainer.RepositoryManager;
                var own = Harness.Collect(repositories.PlayerStatusRepository.Get());
                var other = Harness.Collect(repositories.PlayerStatusRepository.Get(9));
                var characters = Harness.Collect(repositories.PlayerCharacterRepository.GetAll());
                var character = Harness.Collect(repositories.PlayerCharacterRepository.Get(12));
                var inventory = Harness.Collect(repositories.InventoryRepository.Get());
                // Waits only on the inventory and single-character results. The other collections
                // are read with Single, so they must already hold exactly one item by then.
                Harness.RunUntil(() => inventory.Count == 1 && character.Count == 1);

                Assert.Equal(7u, own.Single().PlayerID);
                Assert.Equal("Bob", other.Single().Name);
                // Fetching another player sends the requested ID as the string field ID.
                Assert.Equal("9", h.Requests("PlayerStatus/GetOther").Single().Field("ID"));
                Assert.Equal(new uint[] { 101, 102 }, characters.Single().Select(c => c.CharacterID));
                // Get(12) matches the list entry's ID, not its CharacterID, giving 102.
                Assert.Equal(102u, character.Single().CharacterID);
                Assert.Equal(4u, inventory[0].PossessionObjects.Single().Num);
            }
        }
    
        [Fact]
        public void ALoadLevelButtonGoesToItsSceneThroughUILoadingOnlyWhenEnabled()
        {
            using (new Harness())
            {
                BtnLoadLevel button = null;
                // Scenes are registered as builders, so loading From creates the button, and the
                // test waits until it exists.
                EngineLoop.RegisterScene("From", () => button = new GameObject("btnTo").AddComponent<BtnLoadLevel>());
                EngineLoop.RegisterScene("To", () => new GameObject("ToRoot"));
                SceneManager.LoadScene("From");
                Harness.RunUntil(() => button != null);
                button.SetSceneName("To");
                button.SetEnable(false, false);
                var refused = Harness.Collect(button.OnDisableClick);
                EngineLoop.RunFrame();

                // While disabled, a click must leave the scene unchanged and raise OnDisableClick
                // once. Half a second is run so that any load that had started would show.
                ExecuteEvents.Execute(button.gameObject, new PointerEventData(), ExecuteEvents.pointerClickHandler);
                EngineLoop.Run(0.5);
                Assert.Equal("From", SceneManager.GetActiveScene().name);
                Assert.Single(refused);
                button.SetEnable(true, false);
                ExecuteEvents.Execute(button.gameObject, new PointerEventData(), ExecuteEvents.pointerClickHandler);
                Harness.RunUntil(() => SceneManager.GetActiveScene().name == "To");
                // After enabling, the move goes through UILoading, which records From as the
                // previous scene.
                Assert.Equal("From", UILoading.Instance.GetPreviousHistory());
            }
        }

        [Fact]
        public void MenuEmitsTheServersNoticeAndTheCharacterNoticeWhenItStarts()
        {
            using (var h = new Harness())
            {
                // The notice values come straight from the MyPage reply. The status and inventory
                // replies are also supplied; with them, the character notice is expected to read
                // equip false and skill true.
                h.Answer("Notice/MyPage", "{'CanLotFreeGacha': true, 'UnreadNormalGuildChatNotice': ['hi'], 'EventNotices': [{'EventID': 3, 'EventType': 'Arena'}]}")
                    .Answer("PlayerStatus/Get", "{'LastActionLevelPoint': 0, 'LastActionLevelPointUpdatedAt': 0, 'MaxActionLevelPoint': 5}")
                    .Answer("Inventory/Get", "{'PossessionObjects': [{'Category': 5, 'ID': 1, 'Num': 1}]}");
                var server = h.Server;
                var menu = new GameObject("Menu").AddComponent<MenuController>();
                var notices = Harness.Collect(menu.OnCheckNotification);
                var characterNotices = Harness.Collect(menu.OnCheckCharacterNotification);
                // Each notice is expected exactly once after the menu component starts.
                Harness.RunUntil(() => notices.Count == 1 && characterNotices.Count == 1);

                Assert.True(notices[0].CanLotFreeGacha);
                Assert.Equal(new[] { "hi" }, notices[0].UnreadNormalGuildChatNotice);
                Assert.Equal(EventType.Arena, notices[0].EventNotices.Single().EventType);
                Assert.False(characterNotices[0]["equip"]);
                Assert.True(characterNotices[0]["skill"]);
            }
        }
    }
}
