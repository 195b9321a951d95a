namespace Elsavio.Core.Game.GameStory
{
    /// <summary>
    /// ゲームストーリーの BGM の鳴らし方。
    /// </summary>
    public enum StoryBgmPlayType
    {
    }
}
