/*
 * Gives each sound type a main and a sub volume, both clamped to 0–1, and writes their product to
 * every AudioSource connected under that type. Each setter or Connect call recomputes and pushes
 * the value at once. A missing value counts as 1. Volumes set for a type with no sources are kept
 * and take effect when the first source connects. The GameObject survives scene loads until
 * Dispose destroys it.
 */
using System.Collections.Generic;
using Elsavio.Core.Game.Sound;
using UnityEngine;

namespace Elsavio.Sound
{
    /// <summary>
    /// 種類ごとの音量 (メイン × サブ) を、その種類につないだ AudioSource に掛ける。
    /// </summary>
    public class SoundMixer : UnityEngine.MonoBehaviour, ISoundMixer
    {
        /// <summary>
        /// Main volume per type, set by SoundManager.
        /// </summary>
        private readonly Dictionary<SoundType, float> _mainVolumes = new Dictionary<SoundType, float>();
        /// <summary>
        /// Secondary volume per type. It multiplies the main volume.
        /// </summary>
        private readonly Dictionary<SoundType, float> _subVolumes = new Dictionary<SoundType, float>();
        /// <summary>
        /// AudioSources connected for each type. They are added but never removed.
        /// </summary>
        private readonly Dictionary<SoundType, List<AudioSource>> _outputs = new Dictionary<SoundType, List<AudioSource>>();

        private void Awake()
        {
            // Keeps the mixer alive across scene changes, like the players it drives.
            DontDestroyOnLoad(gameObject);
        }

        public void Connect(SoundType soundType, AudioSource audioSource)
        {
            if (!_outputs.ContainsKey(soundType))
            {
                _outputs[soundType] = new List<AudioSource>();
            }
            _outputs[soundType].Add(audioSource);
            // Applies the current volume at once, so a new source starts at the right level.
            _apply(soundType);
        }

        public void SetMainVolume(SoundType soundType, float volume)
        {
            // Values are clamped: 1.3 becomes 1 and -0.2 becomes 0.
            _mainVolumes[soundType] = Mathf.Clamp01(volume);
            _apply(soundType);
        }

        public void SetSubVolume(SoundType soundType, float volume)
        {
            _subVolumes[soundType] = Mathf.Clamp01(volume);
            _apply(soundType);
        }

        public void Dispose()
        {
            Destroy(gameObject);
        }

        private void _apply(SoundType soundType)
        {
            // A type with no sources has nothing to update. Its stored values stay for later.
            if (!_outputs.ContainsKey(soundType))
            {
                return;
            }
            float main, sub;
            // A missing value counts as 1. For example, main 0.8 and sub 0.5 give 0.4.
            var volume = (_mainVolumes.TryGetValue(soundType, out main) ? main : 1f) * (_subVolumes.TryGetValue(soundType, out sub) ? sub : 1f);
            foreach (var audioSource in _outputs[soundType])
            {
                audioSource.volume = volume;
            }
        }
    }
}
