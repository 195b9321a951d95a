/*
 * Contract for status effects. ActionEvent sets Executor while building effects, OnEnter and
 * OnExit must undo each other's changes, and OnReceiveActionEvent may rewrite the incoming event's
 * values.
 */
using Elsavio.Core.Game.Battle;

namespace Elsavio.BattleScene.Actions.Attributes
{
    /// <summary>
    /// キャラクターに掛かる状態効果。掛かったとき OnEnter、外れたとき OnExit、掛かっている間に届いた行動ごとに
    /// OnReceiveActionEvent が呼ばれる。Duration 秒で外れる (0 は外れない)。
    /// </summary>
    public interface IAttribute
    {
        AttributeType? AttributeType { get; }
        bool IsUntarget { get; }
        float Duration { get; }
        IActionExecutor Executor { get; set; }
        void OnEnter(IActionTarget target, IAttributeAssetFactory assetFactory);
        void OnExit(IActionTarget target, IAttributeAssetFactory assetFactory);
        void OnReceiveActionEvent(IActionTarget target, ActionEvent actionEvent);
    }
}
