/*
 * Builds the game's sound objects asynchronously. LoadSounds turns each master record into a Sound
 * and asks the asset bundle manager for the clips named by GetAudioClipPathes. It stores those
 * clips on the Sound and emits all sounds together once every load has finished. LoadSoundPlayers
 * and LoadSoundMixer instantiate prefab components from Resources by fixed paths, with num players
 * per type.
 */
namespace Elsavio.Sound
{
	using Elsavio.Core.Game.Sound;
	using Elsavio.Core.WebApi.Response.Master;
	using System.Collections.Generic;
	using UnityEngine;
	using UniRx;
	using UniLinq;

	/// <summary>
	/// Holds one master entry's data plus its loaded clips; the factory sets the clip array after
	/// construction.
	/// </summary>
	public class Sound : ISound {
		AudioClip[] _audioClips;

		public Sound(uint id, string path, SoundType type, SoundPlayType playType) {
			this.ID = id;
			this.Path = path;
			this.Type = type;
			this.PlayType = playType;
		}

		public string Path { get; private set; }
		public uint ID { get; private set; }
		public SoundType Type { get; private set; }
		public SoundPlayType PlayType { get; private set; }

		/// <summary>
		/// 音源ファイルのパス一覧を取得.
		/// </summary>
		/// <returns>The audio clip pathes.</returns>
		public IEnumerable<string> GetAudioClipPathes() {
			// ループ時はイントロとループの音源を連続再生させるため、
			// パスを 2 つ返す.
			if ( PlayType == SoundPlayType.LoopWithIntro ) {
				// For example, Path "bgm/title" yields "bgm/title_intro" and then
				// "bgm/title_loop", with the intro first so it plays before the loop.
				return new string[]{ Path + "_intro", Path + "_loop" };
			}

			// それ以外は 1つ.
			return new string[]{ Path };
		}

		/// <summary>
		/// サウンドファイルの取得.
		/// </summary>
		public AudioClip[] GetAudioClips() {
			// Null until SetAudioClips runs, which LoadSounds does before it emits the sound.
			return _audioClips;
		}

		public void SetAudioClips(AudioClip[] audioClips) {
			_audioClips = audioClips;
		}

		public void Dispose () {}
	}


	public class SoundFactory : ISoundFactory {
		private const string SOUND_DIR = "Sound/";
		private const string BGM_SOUND_PLAYER_PATH = "Sound/SoundPlayer/BgmPlayer";
		private const string SE_SOUND_PLAYER_PATH = "Sound/SoundPlayer/SEPlayer";
		private const string VOICE_SOUND_PLAYER_PATH = "Sound/SoundPlayer/VoicePlayer";
		private const string SOUND_MIXER_PATH = "Sound/Mixer/SoundMixer";

		/// <summary>
		/// Maps each SoundType to its player prefab. LoadSoundPlayers indexes this map directly, so
		/// a type without an entry throws KeyNotFoundException.
		/// </summary>
		private static Dictionary<SoundType, string> SOUND_PLAYER_PATH_MAP = new Dictionary<SoundType, string>() {
			{ SoundType.SE, SE_SOUND_PLAYER_PATH },
			{ SoundType.Bgm, BGM_SOUND_PLAYER_PATH },
			{ SoundType.Voice, VOICE_SOUND_PLAYER_PATH },
		};

		#region ISoundFactory implementation

		/// <summary>
		/// load sound player.
		/// </summary>
		/// <param name="soundType">Sound type.</param>
		/// <param name="num">Number.</param>
		public IObservable<ISoundPlayer[]> LoadSoundPlayers(SoundType soundType, byte num) {
			// 種類別にプレイヤのパスをセットする.
			var path = SOUND_PLAYER_PATH_MAP[soundType];

			// N 個のプレイヤを取得する.
			return Observable.WhenAll(
				Enumerable.Range( 0, num ).Select( i => {
					// Each of the num loads instantiates its own player from the same prefab path;
					// WhenAll emits one array with one player per index after all of them finish.
					return Elsavio.MonoBehaviours.Loader.LoadComponentFromResourceAsync<SoundPlayer>( path )
									.Select( sp => (ISoundPlayer)sp );
				})
			);
		}

		/// <summary>
		/// Loads the sounds.
		/// </summary>
		/// <returns>The sounds.</returns>
		/// <param name="soundMasters">Sound masters.</param>
		public IObservable<ISound[]> LoadSounds(IEnumerable<Elsavio.Core.WebApi.Response.Master.Sound> soundMasters) {
			// Select is lazy, so each Sound is built as the sequence below is enumerated, and that
			// same instance receives its clips in the inner lambda.
			var sounds = soundMasters.Select( master => new Sound( master.ID, master.Path, master.Type, master.PlayType ) );

			return Observable.WhenAll(
				sounds.Select( sound => {
					// Clips are loaded by sound type from the one or two paths given by
					// GetAudioClipPathes. SetAudioClips runs before the sound is emitted, so every
					// ISound in the result already has its clips.
					return GlobalContainer.AssetBundleManager.LoadAsyncAudioClips( sound.Type, sound.GetAudioClipPathes() )
												.Select( audioClips => {
														sound.SetAudioClips( audioClips );
														return (ISound)sound;
													} );
				} )
			);
		}

		/// <summary>
		/// Loads the audio clips from Resources.
		/// </summary>
		/// <returns>The audio clips.</returns>
		/// <param name="audioClipPathes">Audio clip pathes.</param>
		IObservable<AudioClip[]> _loadAudioClips(IEnumerable<string> audioClipPathes) {
			// Prefixes "Sound/" to each path and loads the clips from Resources, emitting them in
			// path order once all have loaded.
			return Observable.WhenAll(
				audioClipPathes.Select( path => {
					// 音源ファイルのロード.
					return Elsavio.MonoBehaviours.Loader.LoadObjectFromResourceAsync<AudioClip>( SOUND_DIR + path );
				} )
			);
		}

		/// <summary>
		/// Loads the sound mixer.
		/// </summary>
		/// <returns>The sound mixer.</returns>
		public IObservable<ISoundMixer> LoadSoundMixer() {
			// Loads the mixer prefab's component and exposes it through the ISoundMixer interface.
			return Elsavio.MonoBehaviours.Loader.LoadComponentFromResourceAsync<SoundMixer>( SOUND_MIXER_PATH )
													.Select( sp => (ISoundMixer)sp );
		}

		#endregion
	}
}
