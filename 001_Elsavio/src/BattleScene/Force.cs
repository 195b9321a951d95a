namespace Elsavio.BattleScene
{
    /// <summary>
    /// 陣営。PLAYER は左から右を向き、ENEMY は右から左を向く。
    /// </summary>
    public enum Force
    {
        PLAYER,
        ENEMY,
    }
}
