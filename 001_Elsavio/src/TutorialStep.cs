/*
 * Lists tutorial checkpoints as ushort values, compared by size to see how far a player has
 * progressed.
 */
namespace Elsavio
{
    /// <summary>
    /// チュートリアルの進み具合 (PlayerStatus.TutorialStep)。値の大小が進行順。
    /// </summary>
    public enum TutorialStep : ushort
    {
        Start = 0,
        ClearStoryStage_1_1_1 = 10,
        Step31 = 31,
        Shop = 40,
        Purchased = 50,
        MainFlowStart = 60,
    }
}
