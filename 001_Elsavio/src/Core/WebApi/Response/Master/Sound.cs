/*
 * Sound master record: an asset path plus its SoundType and SoundPlayType values.
 */
using Elsavio.Core.Game.Sound;

namespace Elsavio.Core.WebApi.Response.Master
{
    public class Sound
    {
        public uint ID { get; set; }
        public string Path { get; set; }
        public SoundType Type { get; set; }
        public SoundPlayType PlayType { get; set; }
    }
}
