/*
 * Keeps a fixed number of audio players per sound type and one mixer. Both are loaded once through
 * the factory, and that single load is shared by every caller. Sounds are resolved from the sound
 * master by ID, loaded through the factory, and cached in _sounds. Play chains three steps: the
 * player and mixer load, the preload of the sound, and the choice of a player. The chain runs at
 * once and its last value is replayed to any subscriber. Volumes are remembered before the mixer
 * exists and pushed to it as soon as it loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.Core.Game.Sound;
using UniRx;

namespace Elsavio.Sound
{
    /// <summary>
    /// 種類ごとのプレイヤとミキサを持ち、サウンドマスタの ID で音を読み込んで鳴らす。
    /// </summary>
    public class SoundManager : IDisposable
    {
        /// <summary>
        /// How many players each type gets: one for BGM, four for sound effects and one for voice,
        /// so only sound effects can overlap.
        /// </summary>
        private static readonly Dictionary<SoundType, byte> PLAYER_NUMS = new Dictionary<SoundType, byte>() {
            { SoundType.Bgm, 1 },
            { SoundType.SE, 4 },
            { SoundType.Voice, 1 },
        };

        private readonly ISoundFactory _soundFactory;
        private readonly Dictionary<SoundType, ISoundPlayer[]> _players = new Dictionary<SoundType, ISoundPlayer[]>();
        /// <summary>
        /// The tag each player was last used with. Entries are overwritten, never removed.
        /// </summary>
        private readonly Dictionary<ISoundPlayer, string> _playerTags = new Dictionary<ISoundPlayer, string>();
        /// <summary>
        /// Index of the player picked most recently for each type, used for round-robin selection.
        /// </summary>
        private readonly Dictionary<SoundType, int> _lastPlayerIndexes = new Dictionary<SoundType, int>();
        /// <summary>
        /// Loaded sounds by master ID. PreloadSounds skips any ID already in this cache.
        /// </summary>
        private readonly Dictionary<uint, ISound> _sounds = new Dictionary<uint, ISound>();
        /// <summary>
        /// Requested volumes, kept even while no mixer exists, so they can be applied once it
        /// loads.
        /// </summary>
        private readonly Dictionary<SoundType, float> _volumes = new Dictionary<SoundType, float>();
        private ISoundMixer _soundMixer;
        /// <summary>
        /// The shared setup observable. Once it is set, every call returns it, and its outcome,
        /// success or error, is replayed.
        /// </summary>
        private IObservable<Unit> _setUp;

        public SoundManager(ISoundFactory soundFactory)
        {
            _soundFactory = soundFactory;
        }

        /// <summary>
        /// 各種類のプレイヤとミキサを読み込み (二度目からは読み込まない)、音量を設定する。
        /// </summary>
        public IObservable<Unit> SetUp(float bgmVolume, float seVolume, float voiceVolume)
        {
            // Stores the volumes before loading, so the mixer setup reads them and, if the mixer
            // already exists, applies them right away.
            SetVolume(SoundType.Bgm, bgmVolume);
            SetVolume(SoundType.SE, seVolume);
            SetVolume(SoundType.Voice, voiceVolume);
            return _loadPlayersAndMixer();
        }

        /// <summary>
        /// 指定した ID の音 (マスタと音源) を読み込んでおく。読み込み済みの ID は飛ばす。
        /// </summary>
        public IObservable<Unit> PreloadSounds(uint[] soundIds)
        {
            return Observable.Defer(() =>
            {
                var soundMaster = GlobalContainer.MasterManager.SoundMaster;
                // Drops duplicates and cached IDs. For example, {5, 5, 7} with 7 already cached
                // loads only 5.
                var masters = soundIds.Distinct().Where(id => !_sounds.ContainsKey(id)).Select(id => soundMaster.Get(id)).ToArray();
                if (masters.Length == 0)
                {
                    // Nothing left to load, so a single Unit is emitted at once.
                    return Observable.Return(Unit.Default);
                }
                return _soundFactory.LoadSounds(masters)
                    .Do(sounds =>
                    {
                        foreach (var sound in sounds)
                        {
                            // Keys on the loaded sound's own ID, which later calls use to skip
                            // reloading.
                            _sounds[sound.ID] = sound;
                        }
                    })
                    .Select(_ => Unit.Default);
            });
        }

        /// <summary>
        /// その種類のプレイヤで鳴らす (プレイヤや音が未読み込みなら先に読む)。呼んだ時点で鳴らし始め、購読しなくてもよい。
        /// 同じタグで鳴らしたプレイヤが残っていればそれを使う。鳴り終えたら true、止められたか鳴らせなければ false。
        /// </summary>
        public IObservable<bool> Play(uint soundId, string tag)
        {
            var result = _loadPlayersAndMixer()
                .SelectMany(_ => PreloadSounds(new uint[] { soundId }))
                .SelectMany(_ =>
                {
                    // The preload step has put this ID in the cache. If loading failed, the chain
                    // errored earlier and the Catch below handles it.
                    var sound = _sounds[soundId];
                    return _pickPlayer(sound.Type, tag).Play(sound);
                })
                .Catch((Exception e) =>
                {
                    GlobalContainer.Logger.Error("sound " + soundId + ": " + e.Message);
                    return Observable.Return(false);
                })
                .PublishLast();
            // Connect starts the chain now, so the sound plays even if nobody subscribes.
            // PublishLast hands the final bool to later subscribers.
            result.Connect();
            return result;
        }

        public void Stop(SoundType soundType)
        {
            ISoundPlayer[] players;
            // Before setup finishes, no players exist and nothing is stopped.
            if (_players.TryGetValue(soundType, out players))
            {
                foreach (var player in players)
                {
                    player.Stop();
                }
            }
        }

        public void SetVolume(SoundType soundType, float volume)
        {
            _volumes[soundType] = volume;
            // Without a mixer the value is only stored. _loadPlayersAndMixer applies it later.
            if (_soundMixer != null)
            {
                _soundMixer.SetMainVolume(soundType, volume);
            }
        }

        public float GetVolume(SoundType soundType)
        {
            float volume;
            // A type with no stored volume counts as full volume, 1.
            return _volumes.TryGetValue(soundType, out volume) ? volume : 1f;
        }

        /// <summary>
        /// プレイヤとミキサを止めて破棄する。
        /// </summary>
        public void Dispose()
        {
            // Disposes every player of every type, then clears the map.
            foreach (var player in _players.Values.SelectMany(players => players))
            {
                player.Dispose();
            }
            _players.Clear();
            if (_soundMixer != null)
            {
                _soundMixer.Dispose();
                _soundMixer = null;
            }
        }

        private IObservable<Unit> _loadPlayersAndMixer()
        {
            if (_setUp != null)
            {
                return _setUp;
            }
            // Taking the keys once fixes their order, so players[i] from WhenAll lines up with
            // soundTypes[i].
            var soundTypes = PLAYER_NUMS.Keys.ToArray();
            // Loads all player sets in parallel, then the mixer, then wires the players to it.
            var setUp = Observable.WhenAll(soundTypes.Select(soundType => _soundFactory.LoadSoundPlayers(soundType, PLAYER_NUMS[soundType])))
                .SelectMany(players => _soundFactory.LoadSoundMixer().Do(soundMixer =>
                {
                    _soundMixer = soundMixer;
                    for (var i = 0; i < soundTypes.Length; i++)
                    {
                        _players[soundTypes[i]] = players[i];
                        // Connects each player's AudioSource to the mixer under its type. This
                        // relies on the concrete SoundMixer and SoundPlayer classes.
                        foreach (var player in players[i])
                        {
                            ((SoundMixer)soundMixer).Connect(soundTypes[i], ((SoundPlayer)player).AudioSource);
                        }
                        // Applies the stored volume, or 1 if none was set.
                        soundMixer.SetMainVolume(soundTypes[i], GetVolume(soundTypes[i]));
                    }
                }))
                .Select(_ => Unit.Default)
                .PublishLast();
            setUp.Connect();
            // Cached right after Connect, so later callers share this one load instead of starting
            // another.
            _setUp = setUp;
            return setUp;
        }

        private ISoundPlayer _pickPlayer(SoundType soundType, string tag)
        {
            var players = _players[soundType];
            // A null or empty tag never matches. Otherwise the first player whose last tag equals
            // this one is reused, so the same tag replaces its previous sound.
            var player = string.IsNullOrEmpty(tag) ? null : players.FirstOrDefault(p => _playerTags.ContainsKey(p) && _playerTags[p] == tag);
            if (player == null)
            {
                int last;
                // Round-robin selection: with four sound-effect players and a last index of 3, the
                // next index is (3 + 1) % 4 = 0. The first pick for a type is index 0.
                var index = _lastPlayerIndexes.TryGetValue(soundType, out last) ? (last + 1) % players.Length : 0;
                _lastPlayerIndexes[soundType] = index;
                player = players[index];
            }
            // Records the tag even when it is empty, which overwrites the player's earlier tag, so
            // that tag no longer finds this player.
            _playerTags[player] = tag;
            return player;
        }
    }
}
