/*
 * Side as seen from the actor, read by RangeSearchable's filter.
 */
namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 行動する側から見た陣営。
    /// </summary>
    public enum RelativeForce
    {
        Own = 1,
        Enemy,
    }
}
