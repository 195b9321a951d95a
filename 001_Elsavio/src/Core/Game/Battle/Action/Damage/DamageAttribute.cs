namespace Elsavio.Core.Game.Battle.Action.Damage
{
    /// <summary>
    /// ダメージの属性。物理は防御 (Armor)、魔法は魔法耐性で軽減される。
    /// </summary>
    public enum DamageAttribute
    {
        Physical = 1,
        Magical,
    }
}
