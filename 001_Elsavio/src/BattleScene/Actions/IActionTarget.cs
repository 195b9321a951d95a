/*
 * Defines what an action needs from a character it hits. That covers identity, side, life, defense
 * and energy values, plus hooks for movement, transparency, stopping, temporary views and four
 * kinds of effect factors. Each Add…Factor method has a matching Remove…Factor method that takes
 * the same factor type.
 */
using Elsavio.Grid;

namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 行動を受けるキャラクター。ダメージと状態効果は ReceiveActionEvent で届く。
    /// </summary>
    public interface IActionTarget : IGridContent
    {
        uint CharacterID { get; }
        Force Force { get; }
        bool IsDead { get; }
        int MaxHP { get; }
        int Armor { get; }
        int MagicalResistance { get; }
        int MaxEnergy { get; }
        int CurrentEnergy { get; }
        Direction GetDirection();
        int GetOrderInLayerWithView();
        bool IsTargetable(Force force, ActionTargetingType[] targetingTypes);
        void ReceiveActionEvent(ActionEvent actionEvent);
        void HorizontalMoveWithJump(Direction direction, int gridNum, float duration, float jumpHeight = 1f);
        void PlayTransparency(bool isTransparent, float duration);
        /// <summary>
        /// In Character these calls raise and lower a stop count. A stop nested inside another stop
        /// therefore needs one TryToTransitFromStop call per stop before the character acts again.
        /// </summary>
        void TryToTransitToStop(bool playsAnimation);
        void TryToTransitFromStop(bool playsAnimation);
        void AddStateTransitionBlockerFactor(StateTransitionBlocker.Factor factor);
        void RemoveStateTransitionBlockerFactor(StateTransitionBlocker.Factor factor);
        void AddActionLimiterFactor(ActionLimiter.Factor factor);
        void RemoveActionLimiterFactor(ActionLimiter.Factor factor);
        void AddStatusBreakerFactor(StatusForceSetter.Factor factor);
        void RemoveStatusBreakerFactor(StatusForceSetter.Factor factor);
        void AddStatusBoosterFactor(StatusBooster.Factor factor);
        void RemoveStatusBoosterFactor(StatusBooster.Factor factor);
        void ChangeViewTemporarily(ICharacterView view);
        void ResetView(ICharacterView view);
    }
}
