/*
 * A battle character that both acts and receives actions. Stats come from the server response,
 * actions from master data, and its position is one cell index mirrored in the view's local x.
 * Attributes in _attributes affect targeting, Attack, incoming events and CurrentForce, while the
 * four factor holders let effects block transitions, limit actions, and boost or force stats. Each
 * normal action adds energy, and the active skill spends a full bar. BattleController calls
 * TakeAction each turn, and hits arrive through ReceiveActionEvent.
 */
using System.Collections.Generic;
using System.Linq;
using Elsavio.BattleScene.Actions;
using Elsavio.BattleScene.Actions.Attributes;
using Elsavio.BattleScene.MonoBehaviours;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Grid;
using Elsavio.UI;
using UniRx;
using UnityEngine;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// バトルのキャラクター: 行動し、行動を受ける。能力値はサーバの答え (BattleCharacter) から、行動はキャラクターマスタの
    /// ActionID1 (通常) と ActionID2 (エナジーが満ちたときのアクティブスキル) から作る。位置は横一列の升目で、
    /// PLAYER は右を、ENEMY は左を向く。状態効果は時間 (Duration 秒) が経つと外れる。
    /// </summary>
    public abstract class Character : IActionExecutor, IActionTarget
    {
        /// <summary>
        /// Energy cap. With ENERGY_PER_ACTION at 250, four normal actions from 0 fill the bar, so
        /// the fifth turn can use the active skill.
        /// </summary>
        public const int MAX_ENERGY = 1000;
        private const int ENERGY_PER_ACTION = 250;

        private readonly BattleCharacter _data;
        private readonly Core.WebApi.Response.Master.Character _master;
        private readonly List<IAttribute> _attributes = new List<IAttribute>();
        private readonly StateTransitionBlocker _stateTransitionBlocker = new StateTransitionBlocker();
        private readonly ActionLimiter _actionLimiter = new ActionLimiter();
        private readonly StatusForceSetter _statusForceSetter = new StatusForceSetter();
        private readonly StatusBooster _statusBooster = new StatusBooster();
        private GridPosition? _gridPosition;
        /// <summary>
        /// Counts nested stop requests; TakeAction returns null while it is above zero.
        /// </summary>
        private int _stopCount;

        protected Character(BattleCharacter data, Core.WebApi.Response.Master.Character master, Force force, ushort horizontalIndex)
        {
            _data = data;
            _master = master;
            Force = force;
            // FixedMaxHP overrides HP when present. Without InitialHP the character starts at
            // full.
            var maxHp = (int)(data.FixedMaxHP ?? data.HP);
            HP = new CharacterHP(maxHp, (int)(data.InitialHP ?? (uint)maxHp));
            // Energy starts at InitialEnergy or 0, clamped to MAX_ENERGY by ChangeableValue.
            Energy = new ChangeableValue(MAX_ENERGY, data.InitialEnergy ?? 0);
            View = new GameObject("Character" + data.CharacterID).AddComponent<CharacterView>();
            Actions = ActionBuilder.BuildAll(master, data.ActionLevels);
            // Placement sets both the cell and the view's local x, so View must exist before this
            // call.
            SetGridPosition(new GridPosition(horizontalIndex));
            View.SetHP(HP.Current, HP.Max);
        }

        public BattleField Field { get; set; }
        public CharacterView View { get; private set; }
        public CharacterHP HP { get; private set; }
        public ChangeableValue Energy { get; private set; }
        /// <summary>[0] 通常の行動、[1] アクティブスキル (どちらも無ければ null)。</summary>
        public AbstractAction[] Actions { get; private set; }
        /// <summary>このキャラクターが与えたダメージの合計。</summary>
        public uint TotalDamage { get; private set; }

        public uint CharacterID { get { return _data.CharacterID; } }
        public Force Force { get; private set; }
        /// <summary>
        /// Any Charm attribute flips the side used for targeting and searches. Force itself is set
        /// only in the constructor.
        /// </summary>
        public Force CurrentForce
        {
            get
            {
                var charmed = _attributes.Any(a => a is Charm);
                return charmed ? (Force == Force.PLAYER ? Force.ENEMY : Force.PLAYER) : Force;
            }
        }
        public bool IsDead { get { return HP.Current <= 0; } }
        public int MaxHP { get { return HP.Max; } }
        public int CurrentHP { get { return HP.Current; } }
        public int MaxEnergy { get { return Energy.Max; } }
        public int CurrentEnergy { get { return Energy.Current; } }
        /// <summary>与えるダメージの基の値。MissDamage が掛かっている間は当たらない (0)。</summary>
        public int Attack { get { return _attributes.Any(a => a is MissDamage) ? 0 : (int)(_statusBooster.Attack((int)_data.Attack) * (_data.DamageCoefficient ?? 1f)); } }
        /// <summary>
        /// The booster's result is passed to the force setter, which has the last say.
        /// </summary>
        public int Armor { get { return _statusForceSetter.Armor(_statusBooster.Armor(_data.Armor)); } }
        public int MagicalResistance { get { return _data.MagicalResistance; } }
        /// <summary>行動の速さ (%)。100 で行動のアニメーションをそのままの時間で進める。</summary>
        public int Speed { get { return _statusBooster.Speed(100); } }

        /// <summary>
        /// この番に使う行動。死んでいる、行動を封じられている、止まっているときは null。エナジーが満ちていて
        /// アクティブスキルを使えるならそれを使ってエナジーを空にし、そうでなければ通常の行動でエナジーを溜める。
        /// </summary>
        public AbstractAction TakeAction(bool canUseActiveAction)
        {
            // Dead, fully limited or stopped characters get no action, and the controller skips
            // their turn.
            if (IsDead || _actionLimiter.IsAllActionLimited || _stopCount > 0) return null;
            if (canUseActiveAction && Actions[1] != null && Energy.Current >= Energy.Max && !_stateTransitionBlocker.IsActiveActionBlocked)
            {
                // Current can only equal Max here, so adding -Max lands on exactly 0. No
                // ENERGY_PER_ACTION is added on that turn.
                Energy.Add(-Energy.Max);
                return Actions[1];
            }
            Energy.Add(ENERGY_PER_ACTION);
            return Actions[0];
        }

        public Direction GetDirection()
        {
            return Force == Force.PLAYER ? Direction.Right : Direction.Left;
        }

        public int GetOrderInLayerWithView()
        {
            return (int)_master.OrderInLayer;
        }

        public GridPosition? GetGridPosition()
        {
            return _gridPosition;
        }

        public void SetGridPosition(GridPosition gridPosition)
        {
            _gridPosition = gridPosition;
            View.transform.localPosition = new Vector3(gridPosition.HorizontalIndex, 0f, 0f);
        }

        public void RemoveGridPosition()
        {
            _gridPosition = null;
        }

        /// <summary>
        /// 死んだキャラクターは狙えない。姿を消す効果があると、相手の陣営の行動からは狙えない。
        /// </summary>
        public bool IsTargetable(Force force, ActionTargetingType[] targetingTypes)
        {
            // A character whose position was removed cannot be targeted.
            if (IsDead || _gridPosition == null) return false;
            // Untargetable attributes hide the character only from actions whose force differs
            // from its current force and whose types include Action. Same-side actions still reach
            // it.
            return !(force != CurrentForce && targetingTypes.Contains(ActionTargetingType.Action) && _attributes.Any(a => a.IsUntarget));
        }

        /// <summary>
        /// 掛かっている効果が先に見て (盾が吸う、打ち消す)、残ったダメージ、相手の状態、新しい効果の順に受ける。
        /// </summary>
        public void ReceiveActionEvent(ActionEvent actionEvent)
        {
            // Events arriving after death change nothing, including the attacker's TotalDamage.
            if (IsDead) return;
            // The loop runs over a copy so that attributes removed during a handler do not break
            // iteration.
            foreach (var attribute in _attributes.ToArray())
            {
                attribute.OnReceiveActionEvent(this, actionEvent);
            }
            if (actionEvent.HPDamage.HasValue)
            {
                var before = HP.Current;
                HP.Add(-actionEvent.HPDamage.Value);
                var attacker = actionEvent.Executor as Character;
                // The attacker is credited with the drop in HP.Current, not the requested damage,
                // so damage that HP.Add does not take is not counted.
                if (attacker != null && before > HP.Current) attacker.TotalDamage += (uint)(before - HP.Current);
                if (actionEvent.HitSoundID.HasValue) SoundController.Instance.PlaySE(actionEvent.HitSoundID.Value);
            }
            if (actionEvent.EnergyDamage.HasValue) Energy.Add(-actionEvent.EnergyDamage.Value);
            View.SetHP(HP.Current, HP.Max);
            if (IsDead)
            {
                // On death every attribute is removed and its OnExit runs. Knockback and new
                // attributes from the killing hit are skipped.
                foreach (var attribute in _attributes.ToArray()) RemoveAttribute(attribute);
                View.Play("dead");
                return;
            }
            // Knockback moves one cell against the facing direction and stops at the row's edge.
            if (actionEvent.TargetStateID == TargetStateID.KnockBack) HorizontalMove(-1, 0.2f, true);
            if (actionEvent.Attributes != null)
            {
                foreach (var attribute in actionEvent.Attributes) AddAttribute(attribute);
            }
        }

        public void AddAttribute(IAttribute attribute)
        {
            _attributes.Add(attribute);
            attribute.OnEnter(this, Field == null ? null : Field.AssetFactory);
            // Attributes with Duration 0 or less stay until removed explicitly. Timed ones are
            // removed by a scene timer after Duration.
            if (attribute.Duration > 0)
            {
                SceneContainer.GetTimeHandler().Timer(attribute.Duration).Subscribe(_ => RemoveAttribute(attribute));
            }
        }

        public void RemoveAttribute(IAttribute attribute)
        {
            // Remove returns false if the attribute is already gone, so OnExit runs at most once
            // even when a timer fires after death cleared the list.
            if (_attributes.Remove(attribute)) attribute.OnExit(this, Field == null ? null : Field.AssetFactory);
        }

        /// <summary>
        /// 向いている方向を正として升目を動く (場の端で止まる)。簡易な移動かどうかは見た目だけの違い。
        /// </summary>
        public void HorizontalMove(short gridNum, float duration, bool trySimpleMove)
        {
            _moveBy(GetDirection() == Direction.Right ? gridNum : -gridNum);
        }

        public void HorizontalMoveWithJump(Direction direction, int gridNum, float duration, float jumpHeight = 1f)
        {
            _moveBy(direction == Direction.Right ? gridNum : -gridNum);
        }

        /// <summary>
        /// いちばん近い相手の一つ手前まで前進する。前進を止められていれば動かない。
        /// </summary>
        public void GoStraight(float duration)
        {
            if (_stateTransitionBlocker.IsProceedBlocked || Field == null) return;
            var sign = GetDirection() == Direction.Right ? 1 : -1;
            var opponents = Field.GetAllTargets(CurrentForce, new[] { ActionTargetingType.Action }).Where(t => t.Force != CurrentForce).ToArray();
            if (opponents.Length == 0) return;
            // Example: a PLAYER at 8 with the nearest opponent at 11 gets gap 11 - 8 - 1 = 2 and
            // moves to 10. An ENEMY at 11 facing an opponent at 8 has sign -1, nearest -8, gap -8
            // + 11 - 1 = 2, and moves to 9.
            var nearest = opponents.Min(t => t.GetGridPosition().Value.HorizontalIndex * sign);
            var gap = nearest - _gridPosition.Value.HorizontalIndex * sign - 1;
            // A gap of 0 or less means it is already adjacent, so it does not move.
            if (gap > 0) _moveBy(gap * sign);
        }

        public void PlayTransparency(bool isTransparent, float duration)
        {
            View.SetTransparent(isTransparent);
        }

        public void TryToTransitToStop(bool playsAnimation)
        {
            if (IsDead) return;
            // Each call adds one stop; a dead character is never stopped.
            _stopCount++;
            if (playsAnimation) View.Play("stop");
        }

        public void TryToTransitFromStop(bool playsAnimation)
        {
            // Never drops below zero, so an extra release cannot cancel a stop made later.
            if (_stopCount > 0) _stopCount--;
            if (playsAnimation && !IsDead) View.Play("idle");
        }

        public void AddStateTransitionBlockerFactor(StateTransitionBlocker.Factor factor) { _stateTransitionBlocker.Add(factor); }
        public void RemoveStateTransitionBlockerFactor(StateTransitionBlocker.Factor factor) { _stateTransitionBlocker.Remove(factor); }
        public void AddActionLimiterFactor(ActionLimiter.Factor factor) { _actionLimiter.Add(factor); }
        public void RemoveActionLimiterFactor(ActionLimiter.Factor factor) { _actionLimiter.Remove(factor); }
        public void AddStatusBreakerFactor(StatusForceSetter.Factor factor) { _statusForceSetter.Add(factor); }
        public void RemoveStatusBreakerFactor(StatusForceSetter.Factor factor) { _statusForceSetter.Remove(factor); }
        public void AddStatusBoosterFactor(StatusBooster.Factor factor) { _statusBooster.Add(factor); }
        public void RemoveStatusBoosterFactor(StatusBooster.Factor factor) { _statusBooster.Remove(factor); }

        /// <summary>
        /// 一時的に別の見た目 (カエルなど) で出る。ResetView でその見た目を片付けて元に戻る。
        /// </summary>
        public void ChangeViewTemporarily(ICharacterView view)
        {
            View.SetActive(false);
            view.SetActive(true);
        }

        public void ResetView(ICharacterView view)
        {
            view.Stock();
            View.SetActive(true);
        }

        /// <summary>
        /// ウェーブの戦いが終わったとき: 待機 (死んでいれば倒れたまま) に移り、次のフレームで自分を知らせる。
        /// </summary>
        public IObservable<Character> TryToTransitToIdleOrDeadOnExitWaveBattle()
        {
            View.Play(IsDead ? "dead" : "idle");
            // The character is emitted on the next frame, after the animation change has been
            // requested.
            return Observable.NextFrame().Select(_ => this);
        }

        public bool TryToTransitToWin()
        {
            if (IsDead) return false;
            View.Play("win");
            return true;
        }

        private void _moveBy(int gridNum)
        {
            // Clamped to 0..WIDTH-1, which is 0..19. Example: index 18 moved +5 stops at 19, and
            // index 1 moved -3 stops at 0.
            var index = System.Math.Min(System.Math.Max(_gridPosition.Value.HorizontalIndex + gridNum, 0), BattleField.WIDTH - 1);
            SetGridPosition(new GridPosition((ushort)index));
        }
    }
}
