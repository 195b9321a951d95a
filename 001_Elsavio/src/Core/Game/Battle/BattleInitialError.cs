namespace Elsavio.Core.Game.Battle
{
    /// <summary>
    /// サーバがバトルを始めなかった理由 (StartBattleResponse.InitialError)。
    /// </summary>
    public enum BattleInitialError
    {
    }
}
