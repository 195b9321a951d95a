/*
 * Exercises startup loading against a local harness server: the masters, asset bundles, text
 * lookup, sound playback and banner images. Serve writes one full set of master answers at a given
 * version, plus bundle files on disk under a manifest. Run subscribes to an observable, steps the
 * engine loop until it completes or fails, and returns its single value. Each test serves the data
 * first, then loads through GlobalContainer and checks both the loaded results and the requests
 * the server received.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elsavio.AssetBundle;
using Elsavio.Core.Game.AssetBundle;
using Elsavio.Core.Game.Sound;
using Elsavio.Master;
using Elsavio.Sound;
using UniRx;
using Xunit;

namespace Elsavio.Tests
{
    public class MasterTests
    {
        /// <summary>
        /// The nine masters LoadAll must fetch, which is why its final master progress is 9 of 9.
        /// </summary>
        private static readonly string[] MASTERS = { "ConfigMaster", "AssetBundleMaster", "CharacterMaster", "ItemMaster", "LevelMaster", "SoundMaster", "TextMaster", "HelpMaster", "GameStoryMaster" };

        /// <summary>Runs the engine until the source ends and returns its one value.</summary>
        private static T Run<T>(UniRx.IObservable<T> source)
        {
            var values = new List<T>();
            Exception error = null;
            var done = false;
            // An error also sets done, so a failing source ends the loop instead of spinning. The
            // error is then reported by the assertion below.
            source.Subscribe(values.Add, e => { error = e; done = true; }, () => done = true);
            Harness.RunUntil(() => done);
            Assert.Null(error);
            // Fails when the source gave no value or more than one.
            return Assert.Single(values);
        }

        /// <summary>Every master at the given version, a sound bundle (step Minimum) and an item bundle (Standalone) with their manifest.</summary>
        private static void Serve(Harness h, string version)
        {
            var host = "http://127.0.0.1:" + h.Server.Port + "/";
            // ImageVersionHash 'i1' is what banner requests later send as their version field.
            h.Answer("Master/ConfigMaster", "{'MasterVersion': '" + version + "', 'AssetBundleBaseUrl': '" + host + "ab/', 'AssetBundleVersionHash': 'h1', 'OfficialWebsiteUrl': 'https://site.example/', 'ImageBaseUrl': '" + host + "', 'ImageVersionHash': 'i1'}");
            h.Answer("Master/AssetBundleMaster", "{'MasterVersion': '" + version + "', 'AssetBundles': [{'ID': 1, 'Step': 'Minimum', 'ResourceType': 'BGM', 'Version': 1, 'BundleName': 'sound'}, {'ID': 2, 'Step': 'Standalone', 'ResourceType': 'Item', 'Version': 1, 'BundleName': 'item/1'}]}");
            h.Answer("Master/CharacterMaster", "{'MasterVersion': '" + version + "', 'Characters': [{'ID': 101, 'TextKey': 'Character.101'}], 'Actions': [], 'Attributes': [], 'ShadowCharacters': [], 'CharacterEffects': []}");
            h.Answer("Master/LevelMaster", "{'MasterVersion': '" + version + "', 'PlayerLevels': [{'Level': 3, 'Exp': 120}], 'PlayerVipLevels': [], 'CharacterLevels': []}");
            // Sound 9 has a path with no clip in the sound bundle, so playing it fails. The other
            // two have clips in the bundle below.
            h.Answer("Master/SoundMaster", "{'MasterVersion': '" + version + "', 'Sounds': [{'ID': 1001002, 'Path': 'bgm01', 'Type': 'Bgm', 'PlayType': 'LoopWithIntro'}, {'ID': 2001005, 'Path': 'se01', 'Type': 'SE', 'PlayType': 'Once'}, {'ID': 9, 'Path': 'none', 'Type': 'SE', 'PlayType': 'Once'}]}");
            h.Answer("Master/TextMaster", "{'MasterVersion': '" + version + "', 'DynamicTexts': [{'Key': 'Title.LoadMessage1', 'Text': 'Loading'}]}");
            foreach (var name in new[] { "ItemMaster", "HelpMaster", "GameStoryMaster" })
            {
                h.Answer("Master/" + name, "{'MasterVersion': '" + version + "'}");
            }
            // The bundles sit under a fixed version and platform folder, and the file named after
            // the platform is the manifest listing both bundles.
            var root = Path.Combine(h.DataDir, "ab", "1.5.0", "Android");
            Directory.CreateDirectory(Path.Combine(root, "item"));
            File.WriteAllText(Path.Combine(root, "Android"), "sound\nitem/1\n");
            // The BGM that plays intro then loop has separate intro and loop clips.
            File.WriteAllText(Path.Combine(root, "sound"), "Assets/Elsavio/AssetBundles/Sound/bgm01_intro.ogg\nAssets/Elsavio/AssetBundles/Sound/bgm01_loop.ogg\nAssets/Elsavio/AssetBundles/Sound/se01.ogg\n");
            File.WriteAllText(Path.Combine(root, "item", "1"), "Assets/Elsavio/AssetBundles/Item/1.png\n");
        }

        [Fact]
        public void LoadAllServesEveryMasterAndBundleWithProgressAndTheMastersAnswer()
        {
            using (var h = new Harness())
            {
                Serve(h, "m1");
                var types = new List<Type>();
                var masterProgress = new List<ProgressStatus>();
                var bundleProgress = new List<ProgressStatus>();
                var loadProgress = new ScheduledNotifier<Type>();
                loadProgress.Subscribe(types.Add);
                var masterNotifier = new ScheduledNotifier<ProgressStatus>();
                masterNotifier.Subscribe(masterProgress.Add);
                var bundleNotifier = new ScheduledNotifier<ProgressStatus>();
                bundleNotifier.Subscribe(bundleProgress.Add);

                // Progress is split three ways: which manager is loading, how many masters are
                // done and how many bundles are done.
                Run(GlobalContainer.LoadAll(Step.Standalone, loadProgress, masterNotifier, bundleNotifier));

                foreach (var name in MASTERS)
                {
                    Assert.Single(h.Requests("Master/" + name));
                }
                Assert.Equal(new[] { typeof(MasterManager), typeof(AssetBundleManager) }, types);
                Assert.Equal(new ProgressStatus(9, 9), masterProgress.Last());
                Assert.Equal(new ProgressStatus(2, 2), bundleProgress.Last());
                Assert.Equal("m1", GlobalContainer.MasterVersion);
                // The item bundle is downloaded exactly once over HTTP, from the URL built from
                // the base URL, version, platform and bundle name.
                Assert.Single(h.Server.Requests, r => r.Path == "/ab/1.5.0/Android/item/1");
                var masters = GlobalContainer.MasterManager;
                Assert.Equal("Character.101", masters.CharacterMaster.Get(101).TextKey);
                Assert.Equal("https://site.example/", masters.ConfigMaster.GetOfficialWebsiteUrl());
                Assert.Equal(120u, masters.LevelMaster.GetPlayerLevelByLevel(3).Exp);
                // Only level 3 exists in the level master, so level 4 gives null instead of
                // throwing.
                Assert.Null(masters.LevelMaster.GetPlayerLevelByLevel(4));
            }
        }

        [Fact]
        public void AMasterComesFromLocalStorageForTheSameVersionAndFromTheServerOtherwise()
        {
            using (var h = new Harness())
            {
                Serve(h, "m1");
                Func<int> load = () =>
                {
                    // The session is set again on every load because clearing can leave SessionID
                    // null, as the checks below show.
                    GlobalContainer.SetPlayerIDAndSessionID(7, "s");
                    Run(GlobalContainer.LoadMinimum());
                    Run(GlobalContainer.MasterManager.CharacterMaster.Load(GlobalContainer.WebApiRequester));
                    Assert.Equal("Character.101", GlobalContainer.MasterManager.CharacterMaster.Get(101).TextKey);
                    return h.Requests("Master/CharacterMaster").Count();
                };

                // The first load fetches the character master from the server.
                Assert.Equal(1, load());
                GlobalContainer.Clear();
                // After Clear the same version m1 is read from local storage, so the request count
                // stays at 1.
                Assert.Equal(1, load());

                Serve(h, "m2");
                GlobalContainer.Clear();
                // Serving m2 changes the version, so the master is fetched again and the count
                // reaches 2.
                Assert.Equal(2, load());

                // ClearMaster drops the session and the stored master version, which forces a
                // fetch.
                GlobalContainer.ClearMaster();
                Assert.Null(GlobalContainer.SessionID);
                Assert.Null(GlobalContainer.MasterVersion);
                Assert.Equal(3, load());

                // ClearCache forces another fetch as well, so the count reaches 4.
                GlobalContainer.ClearCache();
                Assert.Null(GlobalContainer.SessionID);
                Assert.Equal(4, load());
            }
        }

        [Fact]
        public void GetTextGivesTheTextMastersTextOrTheKey()
        {
            using (var h = new Harness())
            {
                Serve(h, "m1");
                Run(GlobalContainer.LocalizationManager.ReloadDynamicText(GlobalContainer.WebApiRequester));

                Assert.Equal("Loading", GlobalContainer.LocalizationManager.GetText("Title.LoadMessage1"));
                // A key without an entry in the text master comes back unchanged.
                Assert.Equal("Title.LoadMessage2", GlobalContainer.LocalizationManager.GetText("Title.LoadMessage2"));
            }
        }

        [Fact]
        public void SoundManagerLoadsPlayersAndClipsAndPlaysThroughTheMixer()
        {
            using (var h = new Harness())
            {
                Serve(h, "m1");
                Run(GlobalContainer.LoadMinimum());
                Run(GlobalContainer.LoadForFirstScene());
                var sound = GlobalContainer.SoundManager;
                Run(sound.SetUp(0.5f, 1f, 1f));
                Run(sound.PreloadSounds(new uint[] { 1001002, 2001005 }));

                var players = Harness.All<SoundPlayer>();
                // Setup creates six players in total.
                Assert.Equal(6, players.Length);
                var bgm = sound.Play(1001002, "title");
                // A one-shot sound effect's Play completes with true once its clip is playing.
                Assert.True(Run(sound.Play(2001005, string.Empty)));
                Assert.Contains(players, p => p.AudioSource.clip != null && p.AudioSource.clip.name == "se01");
                // The looping clip starts only after the intro, so the loop waits until some
                // player holds bgm01_loop.
                Harness.RunUntil(() => players.Any(p => p.AudioSource.clip != null && p.AudioSource.clip.name == "bgm01_loop"));
                var bgmSource = players.First(p => p.AudioSource.clip != null && p.AudioSource.clip.name == "bgm01_loop").AudioSource;
                Assert.True(bgmSource.loop && bgmSource.isPlaying);
                // The BGM volume equals the first SetUp argument.
                Assert.Equal(0.5f, bgmSource.volume);

                sound.SetVolume(SoundType.Bgm, 0.25f);
                Assert.Equal(0.25f, bgmSource.volume);
                sound.Stop(SoundType.Bgm);
                // Stopping the BGM completes its earlier Play with false.
                Assert.False(Run(bgm));
                Assert.False(bgmSource.isPlaying);
                Elsavio.UI.SoundController.Instance.PlayBGM(1001002);
                Harness.RunUntil(() => bgmSource.isPlaying);
                Elsavio.UI.SoundController.Instance.StopBGM();
                Assert.False(bgmSource.isPlaying);
                Assert.False(Run(sound.Play(9, string.Empty)));
                // Both failures give false: sound 9 has no clip, and sound 404 is not in the
                // master at all.
                Assert.False(Run(sound.Play(404, string.Empty)));
            }
        }

        [Fact]
        public void BannerFactoryBuildsAnImageFromTheServedPicture()
        {
            using (var h = new Harness())
            {
                Serve(h, "m1");
                // A 24-byte buffer with a PNG signature, whose bytes at 19 and 23 are expected to
                // come back as a 40-by-30 texture.
                var png = new byte[24];
                new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }.CopyTo(png, 0);
                png[19] = 40;
                png[23] = 30;
                Directory.CreateDirectory(Path.Combine(h.DataDir, "banner", "campaign"));
                // The file's place under DataDir matches the path the server is asked for below.
                File.WriteAllBytes(Path.Combine(h.DataDir, "banner", "campaign", "5.png"), png);
                Run(GlobalContainer.LoadMinimum());

                var image = Run(GlobalContainer.BannerFactory.BuildCampaignUIImage(5));

                Assert.Equal(40, image.sprite.texture.width);
                Assert.Equal(30, image.sprite.texture.height);
                // The image request sends the config master's image version hash as its version
                // field.
                Assert.Equal("i1", h.Server.Requests.Single(r => r.Path == "/banner/campaign/5.png").Field("version"));
            }
        }
    }
}
