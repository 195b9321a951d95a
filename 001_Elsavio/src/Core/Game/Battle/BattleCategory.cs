/*
 * Story is 1 and Tutorial is 8, so every member fits in the byte that is sent.
 */
namespace Elsavio.Core.Game.Battle
{
    /// <summary>
    /// バトルの種類。開始・終了のリクエストにはこの値を byte で送る。
    /// </summary>
    public enum BattleCategory
    {
        Story = 1,
        Arena,
        ArenaEvent,
        Training,
        Trial,
        RaidBoss,
        HanbokoEvent,
        Tutorial,
    }
}
