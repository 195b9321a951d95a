/*
 * Tells target checks whether an action or a periodic-damage tick is aiming.
 */
namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 何がキャラクターを狙うか: 行動か、継続ダメージの発動か。姿を消したキャラクターは敵の行動からだけ外れる。
    /// </summary>
    public enum ActionTargetingType
    {
        Action = 1,
        AttributeDamageOnTimeTrigger,
    }
}
