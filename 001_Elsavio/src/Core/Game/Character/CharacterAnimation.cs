namespace Elsavio.Core.Game.Character
{
    /// <summary>
    /// キャラクターのアニメーションの種類。
    /// </summary>
    public enum CharacterAnimation
    {
    }
}
