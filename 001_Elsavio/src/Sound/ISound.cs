/*
 * Sound descriptor with an ID, a SoundType and a SoundPlayType, which declares Dispose itself
 * rather than through IDisposable.
 */
using Elsavio.Core.Game.Sound;
using System;
using UnityEngine;

namespace Elsavio.Sound
{
    public interface ISound
    {
        uint ID { get; }
        SoundType Type { get; }
        SoundPlayType PlayType { get; }
        void Dispose();
    }
}
