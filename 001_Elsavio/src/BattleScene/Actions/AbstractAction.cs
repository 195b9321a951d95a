/*
 * Base for battle actions built from a master action record. It exposes the record's arguments,
 * turns the action level into a growth ratio for level-scaled values, and holds the Attackable
 * that subclasses use to hit targets. PreProcess must run before Execute, because it builds
 * _attackable from the current Level and the effect map. Subclasses find targets through
 * GetTargets, and _getCenterGridPosition picks the target nearest the average column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.BattleScene.Actions.Roles;
using Elsavio.Grid;

namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// 行動の基底。マスタの行動 (引数 Arg1〜Arg8、アニメーション、状態効果) と行動レベルから作る。場は GetTargets で
    /// 対象を決め、PreProcess を一度、アニメーションの発動時刻ごとに Execute を一度呼ぶ。レベルで伸びる値は
    /// 基の値 × (1 + ParamGrowthRatio × (レベル − 1))。
    /// </summary>
    public abstract class AbstractAction
    {
        protected readonly Core.WebApi.Response.Master.Action _data;
        protected readonly ActionAnimation _animation;
        /// <summary>
        /// Null until PreProcess runs; Execute overrides that use it fail if they are called first.
        /// </summary>
        protected Attackable _attackable;

        protected AbstractAction(Core.WebApi.Response.Master.Action data)
        {
            _data = data;
            // A missing trigger list becomes an empty array, so TriggerTimes is never null.
            _animation = new ActionAnimation(data.AnimationName, data.TriggerTimes ?? new float[0]);
            // Stays 1, giving a growth ratio of 1, unless the builder sets a level.
            Level = 1;
        }

        public ushort Level { get; set; }
        public uint MainActionID { get { return _data.ID; } }
        public string AnimationName { get { return _animation.Name; } }
        public float[] TriggerTimes { get { return _animation.TriggerTimes; } }

        protected int _arg1 { get { return _data.Arg1; } }
        protected int _arg2 { get { return _data.Arg2; } }
        protected int _arg3 { get { return _data.Arg3; } }
        protected int _arg4 { get { return _data.Arg4; } }
        protected int _arg5 { get { return _data.Arg5; } }
        protected int _arg6 { get { return _data.Arg6; } }
        protected int _arg7 { get { return _data.Arg7; } }
        protected int _arg8 { get { return _data.Arg8; } }
        protected int? _maxTargetNum { get { return _data.MaxTargetNum; } }
        protected TargetSortType? _targetSortType { get { return (TargetSortType?)_data.TargetSortType; } }
        protected TargetStateID? _targetStateId { get { return (TargetStateID?)_data.TargetStateID; } }
        protected uint? _hitCharacterEffectId { get { return _data.HitCharacterEffectID; } }
        protected uint? _hitSoundId { get { return _data.HitSoundID; } }
        protected virtual float? _damageCoefficient { get { return null; } }
        /// <summary>当たったときのエフェクトの大きさ (描画側が使う)。</summary>
        protected virtual ActionEffectType? _actionEffectType { get { return null; } }

        /// <summary>
        /// Passed to target searches to say what kind of thing is aiming; subclasses may return
        /// other kinds.
        /// </summary>
        public virtual ActionTargetingType[] GetTargetingTypes()
        {
            return new[] { ActionTargetingType.Action };
        }

        public abstract IActionTarget[] GetTargets(IActionTargetFinder actionTargetFinder, IActionExecutor executor);

        public virtual void PreProcess(IActionExecutor executor, IActionTarget[] targetCandidates)
        {
            // Level and the effect map are read now, so a level change takes effect only at the
            // next PreProcess.
            _attackable = new Attackable(_damageCoefficient, _targetStateId, _getAttributeIdToLevelDrivenAttributeParamMap(), _hitCharacterEffectId, _hitSoundId, Level);
        }

        public abstract void Execute(IActionTargetFinder actionTargetFinder, IActionExecutor executor, IActionTarget[] targets);

        /// <summary>状態効果の ID から、レベルで伸びた効果の値への表 (毎回新しく作る)。</summary>
        protected Dictionary<uint, float> _getAttributeIdToLevelDrivenAttributeParamMap()
        {
            // Parallel arrays: AttributeParams[i] belongs to AttributeIDs[i] and must be at least
            // as long, and a repeated ID keeps its last value. Example: param 50, growth 0.1 and
            // Level 3 give 50 × 1.2 = 60.
            var map = new Dictionary<uint, float>();
            var ids = _data.AttributeIDs ?? new uint[0];
            for (var i = 0; i < ids.Length; i++)
            {
                map[ids[i]] = _data.AttributeParams[i] * _levelRatio;
            }
            return map;
        }

        protected int _getLevelDrivenParam1()
        {
            // Truncated toward zero: 25 × 1.2 = 30, and 7 × 1.2 = 8.4 becomes 8.
            return (int)(_data.LevelDrivenParam1 * _levelRatio);
        }

        private float _levelRatio
        {
            // Level is promoted to int, so Level 1 gives exactly 1; growth 0.1 at Level 5 gives
            // 1.4.
            get { return 1f + _data.ParamGrowthRatio * (Level - 1); }
        }

        /// <summary>
        /// 対象の並びの真ん中 (平均の升にいちばん近い対象) とその升。対象がいなければ null と升 0。
        /// </summary>
        protected GridPosition _getCenterGridPosition(IActionTarget[] targets, out IActionTarget centerTarget)
        {
            centerTarget = null;
            if (targets == null || targets.Length == 0) return default(GridPosition);
            // Every target must have a grid position, because Value throws on null.
            var average = targets.Average(t => (float)t.GetGridPosition().Value.HorizontalIndex);
            // OrderBy is stable, so ties go to the earlier target. Example: columns 1, 2 and 6
            // average 3, their distances are 2, 1 and 3, so the target in column 2 wins.
            centerTarget = targets.OrderBy(t => Math.Abs(t.GetGridPosition().Value.HorizontalIndex - average)).First();
            return centerTarget.GetGridPosition().Value;
        }

        /// <summary>
        /// 行動のエフェクト (アニメーション名の見た目) を中心の升に出す。描画は描画側のもので、ここでは何も描かない。
        /// </summary>
        protected void _tryActionViewAppearance(GridPosition center, Direction direction, string animationName, int orderInLayer)
        {
        }

        protected void _tryActionViewAppearance(GridPosition center, GridPosition from, Direction direction, string animationName, int orderInLayer)
        {
        }
    }
}
