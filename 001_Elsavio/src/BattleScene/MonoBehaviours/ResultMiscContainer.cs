/*
 * Drives the battle-result panel that shows the experience and gold gained and a level gauge. A
 * caller first feeds SetAddPlayerExpResult, SetPlayerExp and SetGold, which only store values and
 * set the starting gauge and level text. PlayAllCountUpAndSliderAnimation then runs a number
 * count-up and a gauge fill in parallel, with start and stop sound events pushed through the
 * subject that GetOnCommandSoundObservable exposes. The gauge animation moves the shown level
 * forward and changes _previousPlayerLevel as it does, so that field holds the starting level only
 * until the animation has run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Players;
using UniRx;

namespace Elsavio.BattleScene.MonoBehaviours
{
    public class ResultMiscContainer : UIView
    {
        /// <summary>
        /// Child object kept hidden from Start until PlayAllCountUpAndSliderAnimation shows it.
        /// </summary>
        [SerializeField] private UIView _miscActiveObject;
        [SerializeField] private GaugeView _playerExpGaugeView;
        [SerializeField] private Text _playerLevelText;
        [SerializeField] private Text _playerAddExpText;
        [SerializeField] private Text _goldText;
        /// <summary>
        /// Target length of the count-up in seconds; divided by COUNT_UP_INTERVAL to get the number
        /// of ticks.
        /// </summary>
        [SerializeField] private float _countUpDuration = 1f;

        /// <summary>
        /// Speed handed to the gauge's SetAnimationValue.
        /// </summary>
        private readonly float _progressionSpeed = 2;

        //　経験値変動割合
        private float _currentExpRatio;
        //　プレイヤー獲得経験値
        private uint _playerExp;
        //　プレイヤー獲得ゴールド
        private uint _gold;
        //　経験値の上昇によるレベルアップ回数
        private ushort _levelUpNum;
        //　移行前プレイヤーレベル
        private ushort _previousPlayerLevel;
        //　プレイヤー経験値領域操作
        private bool _isPossessAddPlayerExp;

        //　プレイヤー経験値、ゴールド数値変動間隔
        private static readonly TimeSpan COUNT_UP_INTERVAL = TimeSpan.FromSeconds(0.07123456789);

        private Subject<Sound.SoundEvent> _onCommandSoundSubject = new Subject<Sound.SoundEvent>();

        void Awake()
        {
            // Calls UIView's Awake explicitly, then blanks the level and shows zero gains until
            // data arrives.
            base.Awake();

            _playerLevelText.text = string.Empty;
            _playerAddExpText.text = "0";
            _goldText.text = "0";
        }

        void Start()
        {
            _miscActiveObject.SetActive(false);
        }

        public IObservable<Sound.SoundEvent> GetOnCommandSoundObservable()
        {
            return _onCommandSoundSubject.AsObservable();
        }

        //　プレイヤーレベル表記
        private string _getLevelText(ushort level)
        {
            return GlobalContainer.LocalizationManager.GetText("UI.Heading.Level") + "." + level;
        }

        //　プレイヤー経験値、投資経験値領域制御用
        public void SetAddPlayerExpResult(AddPlayerExpResult addPlayerExpResult)
        {
            // A null result hides the whole container and makes PlayAllCountUpAndSliderAnimation
            // return false without animating.
            if (addPlayerExpResult == null)
            {
                SetActive(false);
                _isPossessAddPlayerExp = false;
                return;
            }

            SetActive(true);
            _isPossessAddPlayerExp = true;

            _previousPlayerLevel = addPlayerExpResult.PreviousPlayerLevel;

            _currentExpRatio = addPlayerExpResult.CurrentExpRatio;
            // The gauge starts at the pre-battle ratio; _currentExpRatio is where it should end
            // within the final level.
            _playerExpGaugeView.SetValue(addPlayerExpResult.PreviousExpRatio);

            // 最大レベルに到達していた場合n->nとなり差分は0になる
            _levelUpNum = (ushort)(addPlayerExpResult.CurrentPlayerLevel - addPlayerExpResult.PreviousPlayerLevel);
            // The level text starts at the old level; e.g. previous 12 and current 14 give
            // _levelUpNum 2, and the gauge animation then moves the text to 13 and then 14.
            _playerLevelText.text = _getLevelText(_previousPlayerLevel);
        }

        public void SetPlayerExp(uint playerExp)
        {
            _playerExp = playerExp;
        }

        public void SetGold(uint gold)
        {
            _gold = gold;
        }

        public IObservable<bool> PlayAllCountUpAndSliderAnimation()
        {
            // Without a stored result nothing is shown and the caller gets false at once.
            if (!_isPossessAddPlayerExp)
            {
                return Observable.Return(false);
            }
            _miscActiveObject.SetActive(true);
            _onCommandSoundSubject.OnNext(new Sound.SoundEvent { Command = Sound.SoundCommand.Play, SoundID = 2002023 });
            // WhenAll waits for both the count-up and the gauge to complete, so the stop sound and
            // the single true value come only after the slower of the two ends.
            return Observable.WhenAll(_playCountUpPlayerExpAndGold(), _playSliderAnimation())
                             .Select(_ =>{
                                          _onCommandSoundSubject.OnNext(new Sound.SoundEvent { Command = Sound.SoundCommand.Stop, SoundID = 2002023 });
                                          return true;
                                      });
        }

        //　経験値獲得、ゴールドの数値増加アニメーション
        private IObservable<bool> _playCountUpPlayerExpAndGold()
        {
            // With the default duration of 1 second and an interval of about 0.0712 s this gives
            // 14 ticks; 1,400 exp then rises by 100 per tick.
            var loopCount = (int)(_countUpDuration / COUNT_UP_INTERVAL.TotalSeconds);
            var currentPlayerExp = 0f;
            var deltaPlayerExp = (float)_playerExp / loopCount;
            var currentGold = 0f;
            var deltaGold = (float)_gold / loopCount;
            // TakeWhile ends the sequence once both running totals reach their targets; if both
            // targets are zero it ends before the first update.
            return Observable.Interval(COUNT_UP_INTERVAL)
                             .TakeWhile(_ => currentPlayerExp < _playerExp || currentGold < _gold)
                             .Do(_ =>
                                 {
                                     currentPlayerExp += deltaPlayerExp;
                                     currentGold += deltaGold;

                                     // Clamping keeps the last step from overshooting when the
                                     // float increments do not divide the target evenly.
                                     if (currentPlayerExp > _playerExp)
                                     {
                                         currentPlayerExp = _playerExp;
                                     }
                                     if (currentGold > _gold)
                                     {
                                         currentGold = _gold;
                                     }

                                     _playerAddExpText.text = string.Format("+{0:#,##0}", (int)currentPlayerExp);
                                     _goldText.text = string.Format("+{0:#,##0}", (int)currentGold);
                                 })
                             .LastOrDefault()
                             .Do(_ =>
                                 {
                                     // LastOrDefault emits once after completion, so this final
                                     // write replaces the truncated running values with the exact
                                     // totals, also when both are zero.
                                     _playerAddExpText.text = string.Format("+{0:#,##0}", _playerExp);
                                     _goldText.text = string.Format("+{0:#,##0}", _gold);
                                 })
                             .Select(_ => true);
        }

        //　プレイヤー経験値獲得によるスライダー増加アニメーション
        private IObservable<bool> _playSliderAnimation()
        {
            // With no gauge assigned, the slider part finishes at once with false and WhenAll
            // still completes.
            if (_playerExpGaugeView == null)
            {
                return Observable.Return(false);
            }

            // Defer reads _currentExpRatio and _levelUpNum when subscribed, not when this method
            // is called.
            return Observable.Defer(() =>
                                    {
                                        _playerExpGaugeView.SetActive(true);
                                        // Each level counts as 1 on the gauge, so an end ratio of
                                        // 0.3 after two level-ups targets 2.3.
                                        var value = _currentExpRatio + 1 * _levelUpNum; // 1レベの変動値を1とする
                                        return _playerExpGaugeView.SetAnimationValue(value, _progressionSpeed, true)
                                                                  .Do(isNext =>
                                                                      {
                                                                          // Each true from the gauge advances the text by one
                                                                          // level and keeps _previousPlayerLevel in step with
                                                                          // it.
                                                                          if (isNext)
                                                                          {
                                                                              _playerLevelText.text = _getLevelText((ushort)(_previousPlayerLevel + 1));
                                                                              _previousPlayerLevel++;
                                                                          }
                                                                      });
                                    });
        }
    }
}
