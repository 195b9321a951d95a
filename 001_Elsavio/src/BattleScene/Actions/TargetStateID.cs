namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 攻撃が当たった相手を移す状態。KnockBack は一マス後ろへ下げる。
    /// </summary>
    public enum TargetStateID
    {
        KnockBack = 1,
    }
}
