/*
 * Values start at 1, so a default zero names neither side.
 */
namespace Elsavio.Core.Game.Arena
{
    /// <summary>
    /// 履歴の一戦で、自分が挑んだ側か挑まれた側か。
    /// </summary>
    public enum OffenseOrDefense
    {
        Offense = 1,
        Defense = 2,
    }
}
