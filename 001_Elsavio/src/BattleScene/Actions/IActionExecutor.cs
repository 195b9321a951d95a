/*
 * The acting character as actions see it: identity, sides, attack, facing, layer order and
 * movement. GetGridPosition comes from IGridContent and can be null.
 */
using Elsavio.Grid;

namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 行動するキャラクター。CurrentForce は魅了などで今味方している陣営 (普段は Force)。
    /// 移動量は向いている方向を正とする升目数。
    /// </summary>
    public interface IActionExecutor : IGridContent
    {
        uint CharacterID { get; }
        Force Force { get; }
        Force CurrentForce { get; }
        int Attack { get; }
        Direction GetDirection();
        int GetOrderInLayerWithView();
        void HorizontalMove(short gridNum, float duration, bool trySimpleMove);
        void GoStraight(float duration);
    }
}
