/*
 * Sound kinds SE, Bgm and Voice with implicit values 0, 1 and 2; Sound.Type holds one.
 */
namespace Elsavio.Core.Game.Sound
{
    public enum SoundType
    {
        SE,
        Bgm,
        Voice,
    }
}
