namespace Elsavio.Core.Game.Sound
{
    /// <summary>
    /// Once は一度鳴らして終わる。Loop は繰り返す。LoopWithIntro はイントロの後にループ部を繰り返す。
    /// </summary>
    public enum SoundPlayType
    {
        Once,
        Loop,
        LoopWithIntro,
    }
}
