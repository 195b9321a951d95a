namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 攻撃が当たったときのエフェクトの大きさ。
    /// </summary>
    public enum ActionEffectType
    {
    }
}
