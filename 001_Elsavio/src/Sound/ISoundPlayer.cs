/*
 * Plays an ISound and returns a bool stream; also has Stop and Dispose.
 */
using System;
using UniRx;

namespace Elsavio.Sound
{
    public interface ISoundPlayer
    {
        IObservable<bool> Play(ISound sound);
        void Stop();
        void Dispose();
    }
}
