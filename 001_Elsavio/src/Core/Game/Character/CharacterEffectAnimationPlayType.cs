namespace Elsavio.Core.Game.Character
{
    /// <summary>
    /// キャラクターに重ねるエフェクトの再生のしかた。
    /// </summary>
    public enum CharacterEffectAnimationPlayType
    {
    }
}
