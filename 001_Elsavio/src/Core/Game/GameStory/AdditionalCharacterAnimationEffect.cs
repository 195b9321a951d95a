namespace Elsavio.Core.Game.GameStory
{
    /// <summary>
    /// ゲームストーリーで登場人物のアニメーションに加える効果。
    /// </summary>
    public enum AdditionalCharacterAnimationEffect
    {
    }
}
