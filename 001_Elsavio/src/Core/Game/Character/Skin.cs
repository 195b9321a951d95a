namespace Elsavio.Core.Game.Character
{
    /// <summary>
    /// 進化段階から決まるキャラクターの見た目。スキン "step{n}" やサムネイル "thumb_{n}" の n を返す。
    /// 0 は既定のスキン (デカキャラクターは進化しても既定のまま)。
    /// </summary>
    public class Skin
    {
        private readonly byte _evolutionLevel;
        private readonly bool _isDeca;

        public Skin(byte evolutionLevel, bool isDeca)
        {
            _evolutionLevel = evolutionLevel;
            _isDeca = isDeca;
        }

        public byte GetSkinLevel()
        {
            return _isDeca ? (byte)0 : _evolutionLevel;
        }
    }
}
