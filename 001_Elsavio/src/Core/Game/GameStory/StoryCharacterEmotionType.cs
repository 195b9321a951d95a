namespace Elsavio.Core.Game.GameStory
{
    /// <summary>
    /// ゲームストーリーで登場人物の頭上に出す感情のアイコンの種類。
    /// </summary>
    public enum StoryCharacterEmotionType
    {
    }
}
