/*
 * Checks the battle layer two ways. One test runs a whole story battle through the scene, from
 * StartBattle to the posted, encrypted FinishBattle result and back to the story map. The others
 * exercise single pieces directly: attribute building, the attribute shield, ratio damage, buddy
 * targeting, the round-trip attack, gear requests and the character size checker. The helpers
 * build characters and a field from plain BattleCharacter data and a bare master row.
 * LoadCharacterMaster loads a canned character master and waits until it applies, so action and
 * attribute IDs resolve.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cysanor.Security;
using Elsavio.BattleScene;
using Elsavio.BattleScene.Actions;
using Elsavio.BattleScene.Actions.Attributes;
using Elsavio.BattleScene.Actions.Roles;
using Elsavio.BattleScene.Bridge;
using Elsavio.BattleScene.MonoBehaviours;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.WebApi.Response.Battle;
using MsgPack.Serialization;
using UniRx;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using M = Elsavio.Core.WebApi.Response.Master;

namespace Elsavio.Tests
{
    public class BattleTests
    {
        /// <summary>Strikes on the fifth trigger of five (RoundtripAttack, the front enemy, attack × 1).</summary>
        private const string ROUNDTRIP = "{'ID': 5, 'ClassID': 2, 'TriggerTimes': [0.02, 0.04, 0.06, 0.08, 0.1], 'Arg1': 1, 'Arg3': 100}";

        private static void LoadCharacterMaster(Harness h, string characters, string actions, string attributes)
        {
            // Characters, actions and attributes are spliced in raw; an empty string yields an
            // empty array.
            h.Answer("Master/CharacterMaster", "{'MasterVersion': 'm1', 'Characters': [" + characters + "], 'Actions': [" + actions + "], 'Attributes': [" + attributes + "], 'ShadowCharacters': [], 'CharacterEffects': []}");
            var done = h.Server == null;
            // Subscribing starts the load, and RunUntil pumps the loop until it emits and sets the
            // flag.
            GlobalContainer.MasterManager.CharacterMaster.Load(GlobalContainer.WebApiRequester).Subscribe(_ => done = true);
            Harness.RunUntil(() => done);
        }

        private static BattleCharacter Fighter(uint id, uint hp, uint attack = 0, ushort energy = 0)
        {
            // ID and CharacterID are both set to the given ID, so searches reporting CharacterID
            // name the same number the test passed in.
            return new BattleCharacter { ID = id, CharacterID = id, HP = hp, Attack = attack, InitialEnergy = energy };
        }

        private static PlayerCharacter Own(BattleCharacter data, ushort index)
        {
            // The index is the character's slot on the field; the master row carries only the
            // matching ID.
            return new PlayerCharacter(data, new M.Character { ID = data.CharacterID }, index, false);
        }

        private static BattleScene.CpuCharacter Enemy(BattleCharacter data, ushort index)
        {
            return new BattleScene.CpuCharacter(data, new M.Character { ID = data.CharacterID }, index);
        }

        private static BattleField Field(BattleScene.Character[] own, params BattleScene.Character[] enemies)
        {
            return new BattleField(new CharacterSet(own), new CharacterSet(enemies), null);
        }

        [Fact]
        public void AStoryBattleRunsTheAnswersCharactersUntilTheEnemyIsDownPostsTheResultShowsExpAndGoldAndGoesBack()
        {
            using (var h = new Harness())
            {
                // Both the player's character 101 and the enemy 201 use action 5, the round-trip
                // strike.
                LoadCharacterMaster(h, "{'ID': 101, 'ActionID1': 5}, {'ID': 201, 'ActionID1': 5}", ROUNDTRIP, "");
                GlobalContainer.SetPlayerIDAndSessionID(7, "s1");
                // One wave with a single enemy of 100 HP and attack 10, against two own characters
                // of 500 HP and attack 60.
                h.Answer("Battle/StartBattle", "{'SessionID': 'b1', 'BattleTimeSecond': 30, 'Gold': 300, 'PlayerExp': 120, 'Waves': [{'BattleCharacters': [{'ID': 1, 'CharacterID': 201, 'HP': 100, 'Attack': 10}]}]," +
                    " 'OwnCharacters': [{'ID': 11, 'CharacterID': 101, 'HP': 500, 'Attack': 60}, {'ID': 12, 'CharacterID': 101, 'HP': 500, 'Attack': 60}]}");
                h.Answer("Battle/FinishBattle", "{'Rewards': [], 'AddCharacterExpResults': [], 'PlayerLevel': 3, 'PossessionAdditionalResultInformation': {'AddPlayerExpResult':" +
                    " {'PreviousPlayerLevel': 2, 'CurrentPlayerLevel': 3, 'PreviousExpRatio': 0.5, 'CurrentExpRatio': 0.25}}}");
                // The player comes from the story map; its own requests are another test's.
                UnityEngine.EngineLoop.RegisterScene("Story", () => { });
                SceneManager.LoadScene("Story");
                Harness.RunUntil(() => SceneManager.GetActiveScene().name == "Story");

                // Story battle 31 with player characters 11 and 12.
                Transition.TransitToStoryBattle(31, new uint[] { 11, 12 }, false, null);
                // The battle plays out on its own; the wait ends once the result has been posted.
                Harness.RunUntil(() => h.Requests("Battle/FinishBattle").Any());

                var start = h.Requests("Battle/StartBattle").Single();
                // StartBattle posts Category 1 and ID 31, then one PlayerCharacterIDs field per
                // character in order.
                Assert.Equal(new[] { "1", "31", "11", "12" }, new[] { "Category", "ID" }.Select(start.Field).Concat(start.Fields.Where(f => f.Key == "PlayerCharacterIDs").Select(f => f.Value)));
                var finish = h.Requests("Battle/FinishBattle").Single();
                Assert.Equal(new[] { "1", "31" }, new[] { "Category", "ID" }.Select(finish.Field));
                var hash = new HashComputer();
                // The Hash field is the HashComputer hash of the Result string with "07" appended.
                Assert.Equal(hash.ComputeHash(finish.Field("Result") + "07"), finish.Field("Hash"));
                // Result is Base64 of ciphertext. It is decrypted with the hash of "s107" as the
                // key, and the plain bytes are unpacked with MessagePack as a BattleResult.
                var plain = new Cryptography(128).DecryptBinary(new MemoryStream(Convert.FromBase64String(finish.Field("Result"))), hash.ComputeHash("s107"));
                var result = SerializationContext.Default.GetSerializer<Core.Game.Battle.BattleResult>().Unpack(new MemoryStream(plain));
                Assert.Equal(VictoryOrDefeat.Win, result.VictoryOrDefeat);
                Assert.Equal(3, result.Rank);
                Assert.Equal(1, result.DefeatingNum);
                Assert.Equal(100u, result.Damage);
                // Character 11 lost the enemy's attack of 10 once, while character 12 took no
                // damage.
                Assert.Equal(new[] { "11:490", "12:500" }, result.AfterBattlePlayerCharacters.Select(c => c.PlayerCharacterID + ":" + c.HP));
                // The single enemy went from its initial 100 HP to 0, which accounts for the
                // Damage of 100.
                Assert.Equal("100:0", result.CurrentWave.EnemyCharacterStates.Select(e => e.InitialHP + ":" + e.RemainingHP).Single());
                // One action timing per own character, in the order 11, 12.
                Assert.Equal(new uint[] { 11, 12 }, result.ActionTimings.Select(t => t.PlayerCharacterID));

                var misc = Harness.Shown<ResultMiscContainer>();
                var texts = new[] { "_playerAddExpText", "_goldText", "_playerLevelText" }.Select(f => Harness.Part<Text>(misc, f)).ToArray();
                // Waits on the gold text before reading all three labels.
                Harness.RunUntil(() => texts[1].text == "+300");
                // The level line holds the heading key with PlayerLevel 3 appended.
                Assert.Equal(new[] { "+120", "+300", "UI.Heading.Level.3" }, texts.Select(t => t.text));
                var next = Harness.Part<BtnCommon>(Harness.Shown<BattleController>(), "_btnNext");
                // The next button appears only after the result screen, so tapping earlier would
                // miss it.
                Harness.RunUntil(() => next.gameObject.activeSelf);
                Harness.Tap(next);
                Harness.RunUntil(() => SceneManager.GetActiveScene().name == "Story");
            }
        }

        [Fact]
        public void AttributeBuilderMapsClassIdsOneToEighteenAndNothingElse()
        {
            // Builds ClassIDs 0 through 19 and records null for a null result, or the attribute's
            // type name otherwise.
            var names = Enumerable.Range(0, 20).Select(i => AttributeBuilder.Build(new M.Attribute { ClassID = (ushort)i }, 1f)).Select(a => a == null ? null : a.GetType().Name);
            Assert.Equal(new[] { null, "StatusBoost", "PeriodicDamage", "LimitedShield", "UnlimitedShield", "SpeedChanger", "StateTransitionBlock", "AttributeShield", "BreakableStun", "Charm",
                "Stun", "StatusChanger", "MissDamage", "ReductionGauge", "PikiPikoAttribute", "Frog", "Transparency", "Untarget", "DarkVortex", null }, names);
        }

        [Fact]
        public void AttributeShieldStripsCrowdControlDamageOnTimeAndDebuffFromAnIncomingEvent()
        {
            using (var h = new Harness())
            {
                // Four attributes whose ClassIDs build into Stun (10), PeriodicDamage (2),
                // MissDamage (12) and StatusBoost (1), by the mapping the previous test fixes.
                LoadCharacterMaster(h, "", "", "{'ID': 1, 'ClassID': 10}, {'ID': 2, 'ClassID': 2}, {'ID': 3, 'ClassID': 12}, {'ID': 4, 'ClassID': 1}");
                var incoming = new ActionEvent(null, null, null, true, 1);
                // Each of the four attribute IDs is given level parameter 1, so the event carries
                // all four attributes.
                incoming.SetAttributeIDToLevelDrivenAttributeparamMap(new Dictionary<uint, float> { { 1, 1f }, { 2, 1f }, { 3, 1f }, { 4, 1f } });
                // ClassID 7 builds the AttributeShield.
                var shield = AttributeBuilder.Build(new M.Attribute { ClassID = 7, Arg1 = 1, Arg2 = 1, Arg3 = 1 }, 1f);

                shield.OnReceiveActionEvent(null, incoming);

                // The shield removes Stun, PeriodicDamage and MissDamage from the event, leaving
                // only StatusBoost.
                Assert.Equal(new[] { "StatusBoost" }, incoming.Attributes.Select(a => a.GetType().Name));
            }
        }

        [Fact]
        public void RatioDamageableTakesTheFloorOfMaxTimesRatio()
        {
            using (new Harness())
            {
                var target = Enemy(Fighter(2, 1000, energy: 1000), 11);

                // Both ratios are 0.0125 of 1000, which is 12.5. Floored that is 12, leaving 988
                // HP and 988 energy.
                new RatioDamageable(null, null, null, null, 1).RatioDamage(null, null, target, true, 0.0125f, 0.0125f);

                Assert.Equal(988, target.CurrentHP);
                Assert.Equal(988, target.CurrentEnergy);
            }
        }

        [Fact]
        public void ZauPicksTheBuddyAndItselfAndZoaTheAllyLowestInEnergy()
        {
            using (new Harness())
            {
                var zau = Own(Fighter(301, 100, energy: 100), 8);
                var buddy = Own(Fighter(302, 100, energy: 1000), 6);
                var ally = Own(Fighter(303, 100, energy: 500), 4);
                var low = Own(Fighter(304, 100, energy: 200), 2);
                // All four allies share one field with a single enemy, and each holds a different
                // energy: 100, 1000, 500 and 200.
                var field = Field(new BattleScene.Character[] { zau, buddy, ally, low }, Enemy(Fighter(401, 100), 11));
                var types = new[] { ActionTargetingType.Action };

                // Sorted because the search returns Zau and its buddy without a fixed order.
                Assert.Equal(new uint[] { 301, 302 }, new ZauSearchable { BuddyCharacterID = 302 }.Search(field, zau, types).Select(t => t.CharacterID).OrderBy(id => id));
                // With a buddy ID that no one on the field has, the search returns 302 alone.
                Assert.Equal(new uint[] { 302 }, new ZauSearchable { BuddyCharacterID = 999 }.Search(field, zau, types).Select(t => t.CharacterID));
                // The buddy at full energy does not qualify, and Zoa leaves itself out.
                Assert.Equal(new uint[] { 304 }, new ZoaSearchable { BuddyCharacterID = 302 }.Search(field, zau, types).Select(t => t.CharacterID));
            }
        }

        [Fact]
        public void RoundtripAttackDashesReturnsAndStrikesOnItsTriggers()
        {
            using (var h = new Harness())
            {
                var attacker = Own(Fighter(1, 100, attack: 30), 2);
                var enemy = Enemy(Fighter(2, 100), 12);
                var field = Field(new BattleScene.Character[] { attacker }, enemy);
                // Five triggers from 0.1 to 0.5 seconds; each Execute below handles one of them.
                var action = new RoundtripAttack(new M.Action { ID = 5, ClassID = 2, TriggerTimes = new[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f }, Arg1 = 1, Arg3 = 100 });
                var targets = action.GetTargets(field, attacker);
                // Targets are found once, and PreProcess runs before the first Execute, which all
                // five calls reuse.
                action.PreProcess(attacker, targets);

                var seen = new List<string>();
                for (var i = 0; i < 5; i++)
                {
                    action.Execute(field, attacker, targets);
                    // Records the attacker's column and the enemy's HP after each trigger.
                    seen.Add(attacker.GetGridPosition().Value.HorizontalIndex + "/" + enemy.CurrentHP);
                }

                // The attacker stands at the enemy's column 12 for two triggers and is back at 2
                // for the next two. Only the fifth trigger strikes: attack 30 × 1 takes the enemy
                // from 100 to 70.
                Assert.Equal(new[] { "12/100", "12/100", "2/100", "2/100", "2/70" }, seen);
            }
        }

        [Fact]
        public void GearCraftAndEnchantPostTheirFields()
        {
            using (var h = new Harness())
            {
                h.Answer("Gear/CraftGear", "{'CraftGear': {'Category': 6, 'ID': 9, 'Num': 1}, 'Materials': []}");
                h.Answer("Gear/Enchant", "{'Gear': {'PlayerCharacterID': 3, 'No': 2, 'GearID': 9, 'Level': 4}, 'Payments': []}");
                var server = h.Server;
                var crafted = new List<Core.WebApi.Response.Gear.CraftGearResponse>();
                var enchanted = new List<Core.WebApi.Response.Gear.EnchantResponse>();
                Gear.WebApiRequester.CraftGear(9).Subscribe(crafted.Add);
                Gear.WebApiRequester.Enchant(3, 2, new uint[] { 4, 5 }, new uint[] { 6 }, new uint[0]).Subscribe(enchanted.Add);
                // Both requests are in flight at once; the wait ends when each has emitted one
                // response.
                Harness.RunUntil(() => crafted.Count == 1 && enchanted.Count == 1);

                Assert.Equal(9u, crafted[0].CraftGear.ID);
                Assert.Equal(4, enchanted[0].Gear.Level);
                Assert.Equal("9", h.Requests("Gear/CraftGear").Single().Field("GearID"));
                // Enchant posts its fields in order, with one repeated key per array element. The
                // empty third array posts nothing.
                Assert.Equal(new[] { "PlayerCharacterID=3", "GearNo=2", "GearIDs=4", "GearIDs=5", "GearPieceIDs=6" },
                    h.Requests("Gear/Enchant").Single().Fields.Select(f => f.Key + "=" + f.Value));
            }
        }

        [Fact]
        public void TheCharacterSizeCheckerLoadsACharacterIntoItsSlotAndClearsIt()
        {
            using (new Harness())
            {
                SceneManager.LoadScene("CharacterSizeChecker");
                var checker = Harness.Shown<ElsavioDebug.CharacterSizeChacker.CharacterSizeChecker>();
                // One frame lets the checker start before its fields are set.
                UnityEngine.EngineLoop.RunFrame();
                var ids = checker.transform.Find("_characterIdToInputFields1").GetComponent<InputField>();
                checker.transform.Find("_orderInLayerToInputFields1").GetComponent<InputField>().text = "3";
                // The order in layer is set for slot 1 before the character is loaded, and the
                // loaded view picks it up.
                checker.SetOrderInLayer(1);
                ids.text = "101";
                checker.LoadCharacter(1);

                var view = Assert.Single(Harness.All<CharacterView>());
                // The view is named after the character ID entered in slot 1's field.
                Assert.Equal("Character101", view.name);
                Assert.Equal(new UnityEngine.Vector3(-1.68f, -0.22f, 0), view.transform.position);
                // The sorting order 3 comes from slot 1's order-in-layer field.
                Assert.Equal(3, view.GetComponent<UnityEngine.MeshRenderer>().sortingOrder);
                Assert.Equal(new[] { "default" }, checker.transform.Find("_evolutionLevelToDropDowns1").GetComponent<Dropdown>().options.Select(o => o.text));

                ids.text = "0";
                // An ID of 0 clears slot 1. The view is destroyed by Unity at the end of the
                // frame, hence the extra frame before checking.
                checker.LoadCharacter(1);
                UnityEngine.EngineLoop.RunFrame();
                Assert.Empty(Harness.All<CharacterView>());
            }
        }
    }
}
