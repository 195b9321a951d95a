namespace Elsavio.Core.Game.Arena
{
    /// <summary>
    /// アリーナの相手が人のプレイヤーか、サーバが用意した CPU か。
    /// </summary>
    public enum ArenaPlayerType
    {
    }
}
