/*
 * Lists the commands a SoundEvent can carry: play or stop.
 */
namespace Elsavio.Sound
{
    public enum SoundCommand
    {
        Play,
        Stop,
    }
}
