using System.Collections.Generic;
using Elsavio.Core.Game.Sound;
using Elsavio.Core.WebApi.Response.Master;
using UniRx;

namespace Elsavio.Sound
{
    public interface ISoundFactory
    {
        /// <summary>
        /// Qualified because a bare Sound here would bind to the namespace Elsavio.Sound.
        /// </summary>
        IObservable<ISound[]> LoadSounds(IEnumerable<Elsavio.Core.WebApi.Response.Master.Sound> soundMasters);
        IObservable<ISoundPlayer[]> LoadSoundPlayers(SoundType soundType, byte num);
        IObservable<ISoundMixer> LoadSoundMixer();
    }
}
