/*
 * Pairs a command with a sound-master ID to play or stop.
 */
namespace Elsavio.Sound
{
    /// <summary>
    /// 画面部品が持ち主に頼む音の再生・停止。
    /// </summary>
    public class SoundEvent
    {
        public SoundCommand Command { get; set; }
        public uint SoundID { get; set; }
    }
}
