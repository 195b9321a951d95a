/*
 * Sets float main and sub volumes per SoundType, and also has Dispose.
 */
using Elsavio.Core.Game.Sound;

namespace Elsavio.Sound
{
    public interface ISoundMixer
    {
        void SetMainVolume(SoundType soundType, float volume);
        void SetSubVolume(SoundType soundType, float volume);
        void Dispose();
    }
}
