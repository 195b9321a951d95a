namespace Elsavio.Core.Game.AssetBundle
{
    /// <summary>
    /// アセットバンドルを読み込む段階。値の小さい段階から順に含まれる (Standalone は全段階)。
    /// </summary>
    public enum Step
    {
        Minimum,
        FirstScene,
        Standalone,
    }
}
