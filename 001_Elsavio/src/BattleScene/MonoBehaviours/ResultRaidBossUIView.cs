/*
 * Plays the result sequence after a raid boss or HanbokoEvent battle. It shows the damage dealt,
 * the new total as a share of the boss's HP, the BP spent with its attack multiplier, a
 * reward-bonus gauge that unlocks treasure icons as it rises, and the final bonus multiplier.
 * SetRaidBossData stores the inputs and must set the category before any map, threshold or
 * coefficient lookup, including the one in Start, because each of these switches throws for other
 * categories. TryToDisplayRaidBossResultUIView then chains the steps with short timers. The order
 * matters: the total-damage step computes _damagePercent for the gauge and text steps, and the
 * gauge step sets _isDamageBonusUp for the text step.
 */
using System;
using System.Collections.Generic;
using UniLinq;
using DG.Tweening;
using Elsavio.Core.Game.Battle;
using HanbokoEvent = Elsavio.Core.Game.Event.HanbokoEvent;
using Elsavio.Core.Game.RaidBoss;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.BattleScene.MonoBehaviours
{
    public class ResultRaidBossUIView : UIView
    {
        /// <summary>
        /// Pause in seconds before the sequence starts and after each text step.
        /// </summary>
        private const float WAIT_TIME = 0.3f;

        [SerializeField] private UIView        _damageGroupView;
        [SerializeField] private UIView        _totalDamageGroupView;
        [SerializeField] private UIView        _bpGroupView;
        [SerializeField] private UIView        _damageBonusImageView;
        [SerializeField] private UIView        _damageBonusTextView;
        [SerializeField] private Text          _damageValueText;
        [SerializeField] private Text          _totalDamageValueText;
        [SerializeField] private Text          _totalDamagePercentText;
        [SerializeField] private Text          _useBpText;
        [SerializeField] private Text          _damageBonusValueText;
        [SerializeField] private Image         _damageBonusGaugeImage;
        [SerializeField] private GaugeView     _damageBonusGaugeView;
        [SerializeField] private Animator      _damageBonusUpAnimator;
        [SerializeField] private ParticleSystem[] _raidBossWinParticles;
        [SerializeField] private Material _grayScaleMat;
        [SerializeField] private TreasureGroup[] _treasures;
        /// <summary>
        /// Threshold labels, filled by _setMinDamageRatioForReward.
        /// </summary>
        [SerializeField] private Text[]        _minDamageRatioTexts;

        /// <summary>
        /// Every map here is keyed by the exact float coefficient the calculator returns, so a
        /// coefficient that is not one of the four constants throws KeyNotFoundException on lookup.
        /// </summary>
        private static readonly Dictionary<float, string> RAID_BOSS_REWARD_COEFFICIENT_TO_TEXT_COLOR_MAP = new Dictionary<float, string>
        {
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[3], "#3E61F7" }, // 青
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[2], "#3EBEF7" }, // 水
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[1], "#F77F3E" }, // 橙
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[0], "#D32121" }, // 赤
        };

        private static readonly Dictionary<float, Color> RAID_BOSS_REWARD_COEFFICIENT_TO_GAUGE_COLOR_MAP = new Dictionary<float, Color>
        {
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[3], new Color(62f / 255f,   97f / 255f, 247f / 255f)}, // 青
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[2], new Color(62f / 255f,  190f / 255f, 247f / 255f)}, // 水
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[1], new Color(247f / 255f,  127f / 255f, 62f / 255f)}, // 橙
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[0], new Color(211f / 255f,  33f / 255f, 33f / 255f)}, // 赤
        };

        /// <summary>
        /// Treasure count per tier: index 3 of the coefficient array unlocks one treasure and index
        /// 0 unlocks four, so _treasures needs at least four entries.
        /// </summary>
        private static readonly Dictionary<float, byte> RAID_BOSS_REWARD_COEFFICIENT_TO_TREASURE_COUNT_MAP = new Dictionary<float, byte>
        {
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[3], 1 }, // 青
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[2], 2 }, // 水
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[1], 3 }, // 橙
            { Constant.GUILD_POINT_COEFFICIENTS_FOR_REWARD_BONUS[0], 4 }, // 赤
        };

        /// <summary>
        /// Same tiers, colours and counts as the raid boss maps, keyed by the HanbokoEvent
        /// coefficients.
        /// </summary>
        private static readonly Dictionary<float, string> HANBOKO_EVENT_REWARD_COEFFICIENT_TO_TEXT_COLOR_MAP = new Dictionary<float, string>
        {
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[3], "#3E61F7" }, // 青
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[2], "#3EBEF7" }, // 水
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[1], "#F77F3E" }, // 橙
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[0], "#D32121" }, // 赤
        };

        private static readonly Dictionary<float, Color> HANBOKO_EVENT_REWARD_COEFFICIENT_TO_GAUGE_COLOR_MAP = new Dictionary<float, Color>
        {
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[3], new Color(62f / 255f,   97f / 255f, 247f / 255f)}, // 青
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[2], new Color(62f / 255f,  190f / 255f, 247f / 255f)}, // 水
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[1], new Color(247f / 255f,  127f / 255f, 62f / 255f)}, // 橙
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[0], new Color(211f / 255f,  33f / 255f, 33f / 255f)}, // 赤
        };

        private static readonly Dictionary<float, byte> HANBOKO_EVENT_REWARD_COEFFICIENT_TO_TREASURE_COUNT_MAP = new Dictionary<float, byte>
        {
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[3], 1 }, // 青
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[2], 2 }, // 水
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[1], 3 }, // 橙
            { HanbokoEvent.Constant.EVENT_POINT_COEFFICIENTS_FOR_REWARD_BONUS[0], 4 }, // 赤
        };

        private RaidBossRewardCalculator _rewardCalculator = new RaidBossRewardCalculator();

        private BattleCategory _battleCategory;
        private uint           _damage;
        private uint           _prevTotalDamage;
        private uint           _paymentNum;
        private uint           _totalMaxHp;
        /// <summary>
        /// Total damage over total max HP, set in _tryToDisplayTotalDamageView; 0.2 means 20%.
        /// </summary>
        private float          _damagePercent;
        /// <summary>
        /// Set when the gauge crosses into a higher tier; read by _tryToDisplayDamageBonusText to
        /// start the bonus-up animator.
        /// </summary>
        private bool           _isDamageBonusUp;
        private VictoryOrDefeat _victoryOrDefeat;

        void Awake()
        {
            base.Awake();
        }

        void Start()
        {
            // All groups start hidden and are shown one by one during the sequence.
            _damageGroupView.SetActive(false);
            _totalDamageGroupView.SetActive(false);
            _bpGroupView.SetActive(false);
            _damageBonusImageView.SetActive(false);
            _damageBonusTextView.SetActive(false);
            // Every treasure starts greyed out with the shared grayscale material.
            foreach (var treasure in _treasures)
            {
                treasure.GrayScaleMat = _grayScaleMat;
                treasure.Disable();
            }
            // Labels each treasure with the coefficient of the tier that unlocks it, so the tier
            // that unlocks n treasures labels slot n. The lookup depends on _battleCategory, so
            // SetRaidBossData has to run before Start.
            foreach (var tuple in _getRewardCoefficientToTreasureCountMap())
            {
                _treasures[tuple.Value - 1].SetText(tuple.Key);
            }
            _damageBonusGaugeView.SetValue(0f);
        }

        private Subject<Sound.SoundEvent> _onCommandSoundSubject = new Subject<Sound.SoundEvent>();

        public IObservable<Sound.SoundEvent> GetOnCommandSoundObservable()
        {
            return _onCommandSoundSubject.AsObservable();
        }

        public void SetRaidBossData(BattleCategory battleCategory,
                                    uint           damage,
                                    uint           prevTotalDamage,
                                    uint           paymentNum,
                                    uint           totalMaxHp,
                                    VictoryOrDefeat victoryOrDefeat)
        {
            _battleCategory  = battleCategory;
            _damage          = damage;
            _prevTotalDamage = prevTotalDamage;
            _paymentNum      = paymentNum;
            _totalMaxHp      = totalMaxHp;
            _victoryOrDefeat = victoryOrDefeat;

            // The threshold labels depend on the category, so they are refreshed whenever data is
            // set.
            _setMinDamageRatioForReward();
        }

        private Dictionary<float, string> _getRewardCoefficientToTextColorMap()
        {
            switch (_battleCategory)
            {
                case BattleCategory.RaidBoss:
                    return RAID_BOSS_REWARD_COEFFICIENT_TO_TEXT_COLOR_MAP;
                case BattleCategory.HanbokoEvent:
                    return HANBOKO_EVENT_REWARD_COEFFICIENT_TO_TEXT_COLOR_MAP;
                default:
                    throw new InvalidOperationException();
            }
        }

        private Dictionary<float, Color> _getRewardCoefficientToGaugeColorMap()
        {
            switch (_battleCategory)
            {
                case BattleCategory.RaidBoss:
                    return RAID_BOSS_REWARD_COEFFICIENT_TO_GAUGE_COLOR_MAP;
                case BattleCategory.HanbokoEvent:
                    return HANBOKO_EVENT_REWARD_COEFFICIENT_TO_GAUGE_COLOR_MAP;
                default:
                    throw new InvalidOperationException();
            }
        }

        private Dictionary<float, byte> _getRewardCoefficientToTreasureCountMap()
        {
            switch (_battleCategory)
            {
                case BattleCategory.RaidBoss:
                    return RAID_BOSS_REWARD_COEFFICIENT_TO_TREASURE_COUNT_MAP;
                case BattleCategory.HanbokoEvent:
                    return HANBOKO_EVENT_REWARD_COEFFICIENT_TO_TREASURE_COUNT_MAP;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Turns a damage ratio into the tier coefficient that serves as the key into the maps
        /// above.
        /// </summary>
        private float _getRewardCoefficient(float damageRatio)
        {
            switch (_battleCategory)
            {
                case BattleCategory.RaidBoss:
                    return _rewardCalculator.GetGuildPointCoefficient(damageRatio);
                case BattleCategory.HanbokoEvent:
                    return _rewardCalculator.GetEventPointCoefficient(damageRatio);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The first threshold is the ratio at which the gauge is full; gauge values are a damage
        /// ratio divided by it.
        /// </summary>
        private float _getMaxMinDamageForReward()
        {
            switch (_battleCategory)
            {
                case BattleCategory.RaidBoss:
                    return Constant.MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS.First();
                case BattleCategory.HanbokoEvent:
                    return HanbokoEvent.Constant.MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS.First();
                default:
                    throw new InvalidOperationException();
            }
        }

        private void _setMinDamageRatioForReward()
        {
            float[] damageRatios;
            switch (_battleCategory)
            {
                case BattleCategory.RaidBoss:
                    damageRatios = Constant.MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS;
                    break;
                case BattleCategory.HanbokoEvent:
                    damageRatios = HanbokoEvent.Constant.MIN_DAMAGE_RATIOS_FOR_REWARD_BONUS;
                    break;
                default:
                    throw new InvalidOperationException();
            }

            for (var i = 0; i < _minDamageRatioTexts.Length; i++)
            {
                // Labels run backwards from the second-last threshold: with five ratios, text 0
                // shows index 3 and text 1 shows index 2, and a ratio of 0.5 prints as 50%. There
                // can be at most Length - 1 labels.
                _minDamageRatioTexts[i].text = damageRatios[damageRatios.Length - (2 + i)]*100 + "%";
            }
        }

        public IObservable<bool> TryToDisplayRaidBossResultUIView()
        {
            // Win particles start at once, before the first wait.
            if (_victoryOrDefeat == VictoryOrDefeat.Win)
            {
                foreach (var raidBossWinParticle in _raidBossWinParticles)
                {
                    raidBossWinParticle.Play(true);
                }
            }

            // SelectMany starts each step only after the previous step's timer or animation emits,
            // so the panel fills in strictly in this order.
            return Observable.Timer(TimeSpan.FromSeconds(WAIT_TIME))
                             .SelectMany(_ => _tryToDisplayDamageView())
                             .SelectMany(_ => _tryToDisplayTotalDamageView())
                             .SelectMany(_ => _tryToDisplayBpView())
                             .SelectMany(_ => _tryToDisplayDamageBonusGaugeAnimation())
                             .SelectMany(_ => _tryToDisplayDamageBonusText())
                             .Select(_ => true);
        }

        private IObservable<long> _tryToDisplayDamageView()
        {
            // For example, 12345 shows as 12,345.
            _damageValueText.text = string.Format("{0:#,0}", _damage);
            _damageGroupView.SetActive(true);

            return Observable.Timer(TimeSpan.FromSeconds(WAIT_TIME));
        }

        private IObservable<long> _tryToDisplayTotalDamageView()
        {
            // Example: a previous total of 30,000 plus 10,000 against 200,000 HP gives 40,000 and
            // a ratio of 0.2, shown as (20.0%).
            var totalDamage = _prevTotalDamage + _damage;
            _damagePercent        = (float)totalDamage / _totalMaxHp;
            _totalDamageValueText.text  = string.Format("{0:#,0}", totalDamage);
            _totalDamagePercentText.text = string.Format("({0:0.0#}%)", _damagePercent*100);
            _totalDamageGroupView.SetActive(true);

            return Observable.Timer(TimeSpan.FromSeconds(WAIT_TIME));
        }

        private IObservable<long> _tryToDisplayBpView()
        {
            // The BP count, cast to byte, is the key into the multiplier map; a count of 0 shows
            // the discoverer bonus line instead of a BP line.
            var damageCoefficient = Constant.CONSUMING_BP_TO_DAMAGE_COEFFICIENT_MAP[(byte)_paymentNum];

            var sb = new System.Text.StringBuilder();
            if (_paymentNum == 0)
            {
                sb.Append(GlobalContainer.LocalizationManager.GetText("Battle.Result.RaidBoss.DiscovererBonus"));
            }
            else
            {
                sb.Append(string.Format(GlobalContainer.LocalizationManager.GetText("Battle.Result.RaidBoss.UseBp"), _paymentNum));
            }
            // The multiplier is truncated to an integer for display.
            sb.Append(string.Format(GlobalContainer.LocalizationManager.GetText("Battle.Result.RaidBoss.AttackPowerFold"), (int)damageCoefficient));
            _useBpText.text = sb.ToString();
            _bpGroupView.SetActive(true);
            return Observable.Timer(TimeSpan.FromSeconds(WAIT_TIME));
        }

        private void _enableTreasure(float damageBonus)
        {
            // Counts are cumulative, so enabling a higher tier also lights every lower slot; slots
            // that are already lit are left as they are.
            var treasureCount = _getRewardCoefficientToTreasureCountMap()[damageBonus];
            for (var i = 0; i < treasureCount; i++)
            {
                if (_treasures[i].IsEnable) continue;
                _treasures[i].Enable();

            }
        }

        // 割合ゲージの増分に応じて、ランクも更新していく
        private IObservable<bool> _tryToDisplayDamageBonusGaugeAnimation()
        {
            // The gauge starts at the pre-battle total, with the colour and treasures of the tier
            // already reached.
            var baseDamageRate = (float)_prevTotalDamage / _totalMaxHp;
            var prevDamageBonus = _getRewardCoefficient(baseDamageRate);
            var damageBonusGaugeColor = _getRewardCoefficientToGaugeColorMap()[prevDamageBonus];
            var currentGage = baseDamageRate / _getMaxMinDamageForReward();

            _damageBonusGaugeImage.color = damageBonusGaugeColor;
            _damageBonusGaugeView.SetValue(currentGage);
            _enableTreasure(prevDamageBonus);

            // The target is the new total scaled the same way and capped at 1, so damage past the
            // top threshold fills the gauge without going over.
            var damageBonusGaugeValue = _damagePercent / _getMaxMinDamageForReward();
            damageBonusGaugeValue = damageBonusGaugeValue > 1 ? 1 : damageBonusGaugeValue;
            // Each gauge value up to the target is turned back into a damage ratio. When its tier
            // beats the last one seen, the gauge is recoloured, more treasures light up and
            // _isDamageBonusUp is set. The subscription lives as long as this component.
            _damageBonusGaugeView.GetOnValueChangeObservalbe()
                                 .Where(gaugeValue => gaugeValue <= damageBonusGaugeValue)
                                 .Subscribe(gaugeValue =>
                                            {
                                                var damageBonus = _getRewardCoefficient(gaugeValue*_getMaxMinDamageForReward());
                                                if (damageBonus > prevDamageBonus)
                                                {
                                                    _damageBonusGaugeImage.color = _getRewardCoefficientToGaugeColorMap()[damageBonus];
                                                    _enableTreasure(damageBonus);
                                                    _isDamageBonusUp = true;
                                                    prevDamageBonus = damageBonus;
                                                }
                                            }).AddTo(this);

            _damageBonusImageView.SetActive(true);

            // The gauge sound starts here; the stop event is sent on each value the animation
            // observable emits.
            _onCommandSoundSubject.OnNext(new Sound.SoundEvent { Command = Sound.SoundCommand.Play, SoundID = 2002021 });
            return _damageBonusGaugeView.SetAnimationValue(damageBonusGaugeValue, 0.75f, true)
                                        .Do(_ =>
                                            {
                                                _onCommandSoundSubject.OnNext(new Sound.SoundEvent { Command = Sound.SoundCommand.Stop, SoundID = 2002021 });
                                            });
        }

        // 倍率の大きさに従って、色を変えていく
        private IObservable<long> _tryToDisplayDamageBonusText()
        {
            // Uses _damagePercent directly rather than the capped gauge value.
            var damageBonus               = _getRewardCoefficient(_damagePercent);
            var damageBonusValueTextColor = _getRewardCoefficientToTextColorMap()[damageBonus];
            // Rich text colours the value by tier and keeps the label's own font size; the format
            // 0.# shows 1.5 as 1.5 and 2 as 2.
            _damageBonusValueText.text = string.Format("<color={0}><size={1}>{2:0.#}</size></color>", damageBonusValueTextColor, _damageBonusValueText.fontSize, damageBonus);

            // The bonus-up animation plays only if the gauge crossed into a higher tier during
            // this result.
            if (_isDamageBonusUp)
            {
                _damageBonusUpAnimator.enabled = true;
            }
            _damageBonusTextView.SetActive(true);

            return Observable.Timer(TimeSpan.FromSeconds(WAIT_TIME));
        }

        /// <summary>
        /// One treasure slot: an icon and a bonus label that switch between a lit state and a
        /// greyed state.
        /// </summary>
        [Serializable]
        private class TreasureGroup
        {
            [SerializeField] private Image _treasureIcon;
            [SerializeField] private Text _bonusText;

            /// <summary>
            /// Set in Start before the first Disable, which applies it.
            /// </summary>
            public Material GrayScaleMat { private get; set; }
            public bool IsEnable { get; set; }

            public void SetText(float damageBonus)
            {
                _bonusText.text = string.Format("{0:0.#}", damageBonus) + GlobalContainer.LocalizationManager.GetText("UI.Suffix.Fold");
            }

            public void Enable()
            {
                _changeData(true);
            }

            public void Disable()
            {
                _changeData(false);
            }

            private void _changeData(bool isEnable)
            {
                IsEnable = isEnable;
                // A null material lets the Image use its default material; disabled slots get the
                // grayscale one.
                _treasureIcon.material = isEnable ? null : GrayScaleMat;
                _bonusText.color       = isEnable ? Color.white : Color.gray;
            }
        }
    }
}
