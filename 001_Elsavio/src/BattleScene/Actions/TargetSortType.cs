namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 対象の並べ方。PositionFront は、その陣営の前線 (相手側) に近い順。EnergyDamageAsc はエナジーの少ない順。
    /// </summary>
    public enum TargetSortType
    {
        EnemyForcePositionFront = 1,
        OwnForcePositionFront,
        EnergyDamageAsc,
    }
}
