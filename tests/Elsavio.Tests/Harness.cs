using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elsavio.Tests
{
    /// <summary>
    /// Each test starts from an empty engine, a cleared GlobalContainer and the host's scenes;
    /// a test that talks to the game server gets the stand-in server on a free loopback port,
    /// answering from a temp folder the test writes.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public readonly string DataDir = Path.Combine(Path.GetTempPath(), "elsavio-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>The device's own storage (Application.persistentDataPath).</summary>
        public string DeviceDir { get { return DataDir + "-device"; } }
        /// <summary>The store's product list (ELSAVIO_STORE): one "product-id price" a line; none until a test writes it.</summary>
        public string StoreFile { get { return Path.Combine(DataDir, "store.txt"); } }
        private StandInServer _server;

        public Harness()
        {
            Environment.SetEnvironmentVariable("ELSAVIO_DATA", DeviceDir);
            EngineLoop.Reset();
            Environment.SetEnvironmentVariable("ELSAVIO_STORE", StoreFile);
            GlobalContainer.Clear();
            Host.Scenes.Register();
            Directory.CreateDirectory(DataDir);
        }

        public StandInServer Server
        {
            get
            {
                if (_server == null)
                {
                    _server = StandInServer.Start(0, DataDir);
                    GlobalContainer.Config.SetWebApiHost("http://127.0.0.1:" + _server.Port);
                }
                return _server;
            }
        }

        /// <summary>Writes the answer for /api/{path} (JSON text; single quotes stand for double quotes).</summary>
        public Harness Answer(string path, string json)
        {
            var file = Path.Combine(DataDir, path + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, json.Replace('\'', '"'));
            return this;
        }

        public IEnumerable<GameServer.ReceivedRequest> Requests(string path)
        {
            return Server.Requests.Where(r => r.Path == "/api/" + path);
        }

        public static void RunUntil(Func<bool> condition, double seconds = 10)
        {
            Assert.True(EngineLoop.RunUntil(condition, seconds), "timed out waiting on the engine loop");
        }

        /// <summary>Every component of type T in the live objects, inactive ones too.</summary>
        public static T[] All<T>() where T : Component
        {
            return EngineLoop.Roots().SelectMany(r => r.GetComponentsInChildren<T>(true)).ToArray();
        }

        /// <summary>Runs frames until an active T is in the live objects, and returns it.</summary>
        public static T Shown<T>() where T : Component
        {
            RunUntil(() => All<T>().Any(c => c.gameObject.activeInHierarchy));
            return All<T>().First(c => c.gameObject.activeInHierarchy);
        }

        /// <summary>Subscribes and gathers what the observable emits (and its errors, when a list is given).</summary>
        public static List<T> Collect<T>(UniRx.IObservable<T> source, List<Exception> errors = null)
        {
            var values = new List<T>();
            if (errors == null) UniRx.Observable.Subscribe(source, values.Add);
            else UniRx.Observable.Subscribe(source, values.Add, errors.Add);
            return values;
        }

        /// <summary>
        /// Answers each master the test has not answered with its plainest form: a drug (50306005) and a
        /// misc item (90411009), no texts, VIP level 0 up to 100 exp, and two characters, a human hero
        /// (101) and a demon imp (102).
        /// </summary>
        public void AnswerMasters()
        {
            var plain = new Dictionary<string, string>
            {
                { "CharacterMaster", "'Characters': [{'ID': 101, 'TextKey': 'Hero', 'TagFlags': 'Human'}, {'ID': 102, 'TextKey': 'Imp', 'TagFlags': 'Demon,Deca'}], 'Actions': [], 'Attributes': [], 'ShadowCharacters': [], 'CharacterEffects': []" },
                { "ItemMaster", "'Souls': [], 'Drugs': [{'ID': 50306005, 'TextKey': 'Drug.5', 'Rarity': 2}], 'Gears': [], 'GearPieces': [], 'GearEnchantMaterials': [], 'GearRecipes': [], 'ExchangeCashGifts': [], 'RaidTickets': [], 'MiscItems': [{'ID': 90411009, 'TextKey': 'Misc.9', 'Rarity': 1}]" },
                { "LevelMaster", "'PlayerLevels': [], 'PlayerVipLevels': [{'Level': 0, 'Exp': 100}], 'CharacterLevels': []" },
                { "TextMaster", "'DynamicTexts': []" },
            };
            foreach (var name in new[] { "ConfigMaster", "AssetBundleMaster", "CharacterMaster", "ItemMaster", "LevelMaster", "SoundMaster", "TextMaster", "HelpMaster", "GameStoryMaster" })
            {
                string members;
                if (!File.Exists(Path.Combine(DataDir, "Master", name + ".json")))
                {
                    Answer("Master/" + name, "{'MasterVersion': 'm1'" + (plain.TryGetValue(name, out members) ? ", " + members : "") + "}");
                }
            }
        }

        /// <summary>
        /// Writes the asset bundles (name, then the asset paths it holds, a line each) where ConfigMaster's
        /// AssetBundleBaseUrl points on the stand-in server, with their manifest, answers the masters the test
        /// has not, and loads masters and bundles as Login does.
        /// </summary>
        public void LoadAll(IDictionary<string, string> bundles)
        {
            var root = Path.Combine(DataDir, "ab", "1.5.0", "Android");
            foreach (var bundle in bundles)
            {
                var file = Path.Combine(root, bundle.Key);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, bundle.Value);
            }
            File.WriteAllText(Path.Combine(root, "Android"), string.Concat(bundles.Keys.Select(name => name + "\n")));
            AnswerMasters();
            var loaded = false;
            UniRx.Observable.Subscribe(GlobalContainer.LoadAll(Core.Game.AssetBundle.Step.Standalone, new UniRx.ScheduledNotifier<Type>(), new UniRx.ScheduledNotifier<ProgressStatus>(), new UniRx.ScheduledNotifier<ProgressStatus>()), _ => loaded = true);
            RunUntil(() => loaded);
        }

        /// <summary>
        /// What Login would have left: player 7's session and every master loaded from the server's
        /// answers; "BattleScene" becomes a bare scene. Returns whether that scene was loaded.
        /// </summary>
        public Func<bool> SignInWithMasters()
        {
            AnswerMasters();
            var server = Server;
            GlobalContainer.SetPlayerIDAndSessionID(7, "session");
            var loaded = false;
            UniRx.Observable.Subscribe(GlobalContainer.MasterManager.LoadAll(new UniRx.ScheduledNotifier<ProgressStatus>()), _ => loaded = true);
            RunUntil(() => loaded);
            var battle = false;
            EngineLoop.RegisterScene("BattleScene", () => battle = true);
            return () => battle;
        }

        /// <summary>What the action prints to the console (the engine's Debug.Log and the host's screen).</summary>
        public static string Printed(Action action)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>A tap on the object, as the event system delivers it.</summary>
        public static void Tap(Component target)
        {
            UnityEngine.EventSystems.ExecuteEvents.Execute(target.gameObject, new UnityEngine.EventSystems.PointerEventData(), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
        }

        /// <summary>The part wired for a serialized field (a child named after the field).</summary>
        public static T Part<T>(Component owner, string field) where T : Component
        {
            return owner.transform.Find(field).GetComponent<T>();
        }

        public static GameObject Part(Component owner, string field)
        {
            return owner.transform.Find(field).gameObject;
        }

        public static T Find<T>() where T : Component
        {
            return All<T>().FirstOrDefault();
        }

        public void Dispose()
        {
            if (_server != null)
            {
                _server.Dispose();
            }
            EngineLoop.Reset();
            foreach (var dir in new[] { DataDir, DeviceDir })
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }
    }
}
