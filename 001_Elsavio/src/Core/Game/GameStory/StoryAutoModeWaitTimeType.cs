namespace Elsavio.Core.Game.GameStory
{
    /// <summary>
    /// ゲームストーリーの自動送りで次へ進むまでの待ち時間の種類。
    /// </summary>
    public enum StoryAutoModeWaitTimeType
    {
    }
}
