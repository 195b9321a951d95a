namespace Elsavio.Core.Game.Character
{
    /// <summary>
    /// キャラクターに重ねるエフェクトを出す位置。
    /// </summary>
    public enum CharacterEffectAnimationPosition
    {
    }
}
