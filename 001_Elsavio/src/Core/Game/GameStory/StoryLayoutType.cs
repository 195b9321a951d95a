namespace Elsavio.Core.Game.GameStory
{
    /// <summary>
    /// ゲームストーリーの登場人物の並べ方。
    /// </summary>
    public enum StoryLayoutType
    {
    }
}
