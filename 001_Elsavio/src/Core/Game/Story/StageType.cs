/*
 * Stage kinds stored as a byte: normal 1, boss 2 and back-story 3.
 */
namespace Elsavio.Core.Game.Story
{
    /// <summary>
    /// ステージの種類。ボスステージがエピソードの星の数に数える主ステージ、裏ストーリーのステージは別に数える。
    /// </summary>
    public enum StageType : byte
    {
        NormalStage = 1,
        BossStage = 2,
        BackStoryStage = 3,
    }
}
