/*
 * Plays one sound at a time through a single AudioSource. Each Play first stops the previous
 * sound, which emits false for that sound, and then returns a fresh published observable. A
 * one-shot sound ends through a timer set to its first clip's length and emits true. LoopWithIntro
 * uses the same timer to switch to the last clip on loop. A Loop sound, and the looping part of
 * LoopWithIntro, end only through Stop, with false.
 */
using System;
using Elsavio.Core.Game.Sound;
using UniRx;
using UnityEngine;

namespace Elsavio.Sound
{
    /// <summary>
    /// AudioSource ひとつで音を鳴らすプレイヤ。Play は鳴り終えたら true、止められたら (鳴らせなければ) false を流す。
    /// LoopWithIntro はイントロを鳴らし終えてからループ部を繰り返す。
    /// </summary>
    public class SoundPlayer : UnityEngine.MonoBehaviour, ISoundPlayer
    {
        [SerializeField]
        private AudioSource _audioSource;

        /// <summary>
        /// The end signal for the current play. It is null when nothing is playing.
        /// </summary>
        private Subject<bool> _onEnd;
        /// <summary>
        /// The pending end-or-switch timer. It is cleared when it fires or when Stop runs.
        /// </summary>
        private IDisposable _timer;

        public AudioSource AudioSource { get { return _audioSource; } }

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        public IObservable<bool> Play(ISound sound)
        {
            // Stopping first ends any earlier play with false and cancels its timer.
            Stop();
            var audioClips = ((Sound)sound).GetAudioClips();
            // Needs at least one clip and no null clips, otherwise it reports false without
            // playing.
            if (audioClips == null || audioClips.Length == 0 || Array.IndexOf(audioClips, null) >= 0)
            {
                return Observable.Return(false);
            }

            _onEnd = new Subject<bool>();
            var result = _onEnd.PublishLast();
            // Connect and PublishLast keep the end value, so a late subscriber still receives it.
            result.Connect();

            // A Loop sound loops the first clip, and the other play types play it once.
            _start(audioClips[0], sound.PlayType == SoundPlayType.Loop);
            if (sound.PlayType != SoundPlayType.Loop)
            {
                // Fires after the first clip's length in seconds, for example 2.5 s for a 2.5 s
                // intro.
                _timer = Observable.Timer(TimeSpan.FromSeconds(audioClips[0].length)).Subscribe(_ =>
                {
                    _timer = null;
                    if (sound.PlayType == SoundPlayType.LoopWithIntro)
                    {
                        // Switches to looping the last clip. With a single clip, that clip loops
                        // again.
                        _start(audioClips[audioClips.Length - 1], true);
                    }
                    else
                    {
                        _end(true);
                    }
                });
            }
            return result;
        }

        public void Stop()
        {
            if (_timer != null)
            {
                // Cancels the timer so a stopped sound neither switches to its loop nor reports
                // true.
                _timer.Dispose();
                _timer = null;
            }
            _audioSource.Stop();
            _end(false);
        }

        public void Dispose()
        {
            Stop();
            Destroy(gameObject);
        }

        private void _start(AudioClip audioClip, bool loop)
        {
            _audioSource.clip = audioClip;
            _audioSource.loop = loop;
            _audioSource.Play();
        }

        private void _end(bool completed)
        {
            var onEnd = _onEnd;
            // Taking the subject and clearing it makes each play report only once; a later _end
            // does nothing.
            _onEnd = null;
            if (onEnd != null)
            {
                onEnd.OnNext(completed);
                onEnd.OnCompleted();
            }
        }
    }
}
