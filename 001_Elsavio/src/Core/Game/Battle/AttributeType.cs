/*
 * Numbered from 1 for Buff to 5 for Shield; zero names no category.
 */
namespace Elsavio.Core.Game.Battle
{
    /// <summary>
    /// 状態効果の分類。AttributeShield はこの分類ごとに効果を打ち消す。
    /// </summary>
    public enum AttributeType
    {
        Buff = 1,
        DeBuff,
        CrowdControl,
        DamageOnTime,
        Shield,
    }
}
