namespace Elsavio.Core.Game.Battle
{
    /// <summary>
    /// バトルの勝敗。制限時間で決着しなかったときは TimeUp。
    /// </summary>
    public enum VictoryOrDefeat
    {
        Win = 1,
        Loss,
        TimeUp,
    }
}
