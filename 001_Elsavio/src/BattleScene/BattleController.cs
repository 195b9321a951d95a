/*
 * Runs a battle as one coroutine. Start posts a request built from Transition, and only a response
 * without InitialError starts _battle. _battle builds the field, then loops over _turnOrder,
 * running each _turn and calling _judge after every turn; _judge may replace the enemy wave.
 * _finish chains the last animation, the result upload and the result screens, and the next button
 * appears only when all of them have emitted. _field, _waveIndex, _defeatingNum, _itemIds,
 * _actionTimings and _startTime are written during the loop and read by _finish.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elsavio.BattleScene.Actions.Attributes;
using Elsavio.BattleScene.Bridge;
using Elsavio.BattleScene.MonoBehaviours;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.Game.Sound;
using Elsavio.Core.WebApi.Response.Battle;
using Elsavio.Datas.Request;
using Elsavio.Sound;
using Elsavio.TimeUtil;
using Elsavio.UI;
using Elsavio.WebApi;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// シーン "BattleScene" の根。Transition の条件でバトルの開始を送り、答えのキャラクター (味方と各ウェーブの敵) を
    /// 場に並べ、味方と敵が交互に一人ずつ行動する番を、どちらかが全滅するか制限時間 (BattleTimeSecond 秒) が尽きるまで
    /// 回す。行動は PreProcess を一度、アニメーションの発動時刻ごとに Execute を一度。狙える相手がいなければ前へ出る。
    /// 敵を全滅させると次のウェーブが出る。終われば結果を送り、経験値とゴールド (レイドボス戦ではその結果も) を見せ、
    /// 次へのボタンで来たシーンへ戻る。
    /// </summary>
    public class BattleController : MonoBehaviour, IAttributeAssetFactory
    {
        /// <summary>
        /// Own characters stand at 8, 6, 4 and so on, and enemies at 11, 13, 15 and so on, so the
        /// two fronts start three cells apart.
        /// </summary>
        private const ushort OWN_FRONT_INDEX = 8;
        private const ushort ENEMY_FRONT_INDEX = 11;
        /// <summary>
        /// Used both as the advance duration and as the wait when an actor has no targets.
        /// </summary>
        private const float PROCEED_TIME = 0.2f;

        [SerializeField] private ResultMiscContainer _resultMiscContainer;
        [SerializeField] private ResultRaidBossUIView _resultRaidBossUIView;
        [SerializeField] private BtnCommon _btnNext;
        [SerializeField] private Text _timeText;

        /// <summary>
        /// Pool of frog views handed out by BuildFrogView and refilled by StockFrogView.
        /// </summary>
        private readonly Stack<ICharacterView> _frogViews = new Stack<ICharacterView>();
        /// <summary>
        /// One entry per action taken by a PlayerCharacter, sent with the result.
        /// </summary>
        private readonly List<Core.Game.Battle.BattleResult.ActionTiming> _actionTimings = new List<Core.Game.Battle.BattleResult.ActionTiming>();
        /// <summary>
        /// Item IDs dropped by defeated enemies, gathered wave by wave.
        /// </summary>
        private readonly List<uint> _itemIds = new List<uint>();
        private string _previousSceneName;
        private StartBattleResponse _response;
        private BattleField _field;
        private int _waveIndex;
        /// <summary>
        /// Defeated enemies counted across all waves.
        /// </summary>
        private ushort _defeatingNum;
        private float _startTime;
        /// <summary>
        /// Once set, Update stops refreshing the timer text.
        /// </summary>
        private bool _isFinished;

        void Awake()
        {
            // Scene services are cleared and registered again on each load, in Awake, before Start
            // resolves the web API requester.
            SceneContainer.Clear();
            SceneContainer.Register<ITimeHandler>(() => GlobalContainer.TimeHandler);
            SceneContainer.Register<IWebApiRequester>(() => GlobalContainer.WebApiRequester);
            _resultMiscContainer.SetActive(false);
            _resultRaidBossUIView.SetActive(false);
            _btnNext.gameObject.SetActive(false);
        }

        void Start()
        {
            _previousSceneName = UILoading.Instance.GetPreviousHistory();
            // The button returns to the scene recorded as previous when Start ran.
            _btnNext.OnEnableClick.Subscribe(_ => UILoading.Instance.LoadScene(_previousSceneName)).AddTo(this);
            _resultMiscContainer.GetOnCommandSoundObservable().Subscribe(_onCommandSound).AddTo(this);
            _resultRaidBossUIView.GetOnCommandSoundObservable().Subscribe(_onCommandSound).AddTo(this);
            var request = new BattleStartRequest
            {
                Category = (byte)Transition.Category,
                ID = Transition.ID,
                PlayerCharacterIDs = Transition.PlayerCharacterIDs,
                RentalPlayerCharacterID = Transition.MercenaryID,
                PaymentNum = Transition.UseBP,
            };
            SceneContainer.GetWebApiRequester().Post<BattleStartRequest, StartBattleResponse>("Battle/StartBattle", request)
                .Subscribe(response =>
                {
                    UILoading.Instance.HideLoading();
                    // A response with an initial error sends the player back without starting the
                    // battle.
                    if (response.InitialError != null)
                    {
                        UILoading.Instance.LoadScene(_previousSceneName);
                        return;
                    }
                    _response = response;
                    // A BgmSoundID of 0 leaves the music unchanged.
                    if (response.BgmSoundID != 0) SoundController.Instance.PlayBGM(response.BgmSoundID);
                    StartCoroutine(_battle());
                }).AddTo(this);
        }

        void Update()
        {
            if (_response != null && !_isFinished)
            {
                // Shows remaining whole seconds, never below 0. Example: with a 90-second limit,
                // 12.7 seconds in shows 77.
                _timeText.text = ((int)System.Math.Max(0f, _response.BattleTimeSecond - (Time.time - _startTime))).ToString();
            }
        }

        public IObservable<ICharacterView> BuildFrogView()
        {
            // The view is handed out on the next frame. A pooled one is reused; otherwise a new
            // GameObject named Frog with a CharacterView is created under this controller.
            return Observable.NextFrame().Select(_ =>
            {
                if (_frogViews.Count > 0) return _frogViews.Pop();
                var view = new GameObject("Frog").AddComponent<CharacterView>();
                view.transform.SetParent(transform, false);
                return (ICharacterView)view;
            });
        }

        public void StockFrogView(ICharacterView view)
        {
            // Hidden before pooling so the stocked view is not shown.
            view.SetActive(false);
            _frogViews.Push(view);
        }

        private IEnumerator _battle()
        {
            var master = GlobalContainer.MasterManager.CharacterMaster;
            // The character whose server ID equals the rental ID is flagged as the mercenary. A
            // null rental ID matches no one.
            var own = _response.OwnCharacters.Select((c, i) => (Character)new PlayerCharacter(c, master.Get(c.CharacterID), (ushort)(OWN_FRONT_INDEX - 2 * i), c.ID == Transition.MercenaryID)).ToArray();
            foreach (var character in own) character.View.transform.SetParent(transform, false);
            // Only the first wave is built here; later waves come from _judge. The controller
            // itself serves as the attribute asset factory.
            _field = new BattleField(new CharacterSet(own), _buildWave(0), this);
            // The clock starts after the field is built, so setup time does not count against
            // BattleTimeSecond.
            _startTime = Time.time;
            // The only exit is a non-null result from _judge after some turn.
            while (true)
            {
                // The order is built once per round, so a wave that arrives mid-round starts
                // acting in the next round. Enemies left over from the replaced wave are dead, so
                // they get no action.
                foreach (var character in _turnOrder())
                {
                    // Yielding the nested IEnumerator makes Unity finish the whole turn before
                    // _judge runs.
                    yield return _turn(character);
                    var victoryOrDefeat = _judge();
                    if (victoryOrDefeat.HasValue)
                    {
                        _finish(victoryOrDefeat.Value);
                        yield break;
                    }
                }
            }
        }

        private CharacterSet _buildWave(int waveIndex)
        {
            var master = GlobalContainer.MasterManager.CharacterMaster;
            // Enemies of a wave stand at 11, 13, 15 and so on.
            var enemies = _response.Waves[waveIndex].BattleCharacters.Select((c, i) => (Character)new CpuCharacter(c, master.Get(c.CharacterID), (ushort)(ENEMY_FRONT_INDEX + 2 * i))).ToArray();
            foreach (var enemy in enemies) enemy.View.transform.SetParent(transform, false);
            return new CharacterSet(enemies);
        }

        /// <summary>味方と敵を前から一人ずつ交互に。</summary>
        private List<Character> _turnOrder()
        {
            var own = _field.Own.GetCharacters().ToArray();
            var enemies = _field.Enemy.GetCharacters().ToArray();
            var order = new List<Character>();
            // Example: with 3 own characters and 2 enemies the order is own0, enemy0, own1,
            // enemy1, own2. Dead characters stay in the list, and TakeAction returns null for
            // them.
            for (var i = 0; i < System.Math.Max(own.Length, enemies.Length); i++)
            {
                if (i < own.Length) order.Add(own[i]);
                if (i < enemies.Length) order.Add(enemies[i]);
            }
            return order;
        }

        private IEnumerator _turn(Character character)
        {
            var information = _response.AdditionalInformation;
            // Active skills are allowed unless the response's additional information sets
            // DoNotUseActiveAction.
            var action = character.TakeAction(information == null || !information.DoNotUseActiveAction);
            if (action == null) yield break;
            var targets = action.GetTargets(_field, character);
            // With no targets the character advances toward the nearest opponent, and the turn
            // still takes PROCEED_TIME.
            if (targets.Length == 0)
            {
                character.GoStraight(PROCEED_TIME);
                yield return new WaitForSeconds(PROCEED_TIME);
                yield break;
            }
            // PreProcess runs once, before any Execute, with the same targets that every Execute
            // receives.
            action.PreProcess(character, targets);
            var playerCharacter = character as PlayerCharacter;
            if (playerCharacter != null)
            {
                // Time is in seconds since the battle started, recorded before the first trigger
                // wait.
                _actionTimings.Add(new Core.Game.Battle.BattleResult.ActionTiming { PlayerCharacterID = playerCharacter.PlayerCharacterID, ActionID = action.MainActionID, Time = Time.time - _startTime });
            }
            var previous = 0f;
            foreach (var time in action.TriggerTimes)
            {
                // Trigger times are waited for as deltas scaled by Speed. Example: times 0.3 and
                // 0.5 at Speed 200 wait 0.15 s, then 0.1 s. Speed is floored at 1, so 0 or a
                // negative value cannot divide by zero.
                yield return new WaitForSeconds((time - previous) * 100f / System.Math.Max(1, character.Speed));
                previous = time;
                // Checked after every wait because the actor, either side or the clock may change
                // during it. Any remaining triggers are dropped.
                if (character.IsDead || _field.Own.IsAllDead || _field.Enemy.IsAllDead || _isTimeUp) yield break;
                action.Execute(_field, character, targets);
            }
        }

        private bool _isTimeUp
        {
            get { return Time.time - _startTime >= _response.BattleTimeSecond; }
        }

        /// <summary>
        /// 味方が全滅なら負け、敵が全滅なら次のウェーブ (最後のウェーブなら勝ち)、時間切れなら TimeUp、まだなら null。
        /// </summary>
        private VictoryOrDefeat? _judge()
        {
            // Loss is checked first, so if both sides are down at once the result is Loss.
            if (_field.Own.IsAllDead) return VictoryOrDefeat.Loss;
            if (_field.Enemy.IsAllDead)
            {
                // Win comes only on the last wave; with 3 waves that is when _waveIndex is 2.
                if (_waveIndex + 1 >= _response.Waves.Length) return VictoryOrDefeat.Win;
                // Drops are collected before the old wave's views are destroyed and the enemy set
                // is replaced.
                _collectDefeated();
                foreach (var enemy in _field.Enemy.GetCharacters()) Destroy(enemy.View.gameObject);
                // The pre-increment advances _waveIndex before _buildWave reads it, so the next
                // wave is built.
                _field.SetEnemy(_buildWave(++_waveIndex));
            }
            // Time-up is reached only when neither side is wiped out, including right after a new
            // wave arrives.
            if (_isTimeUp) return VictoryOrDefeat.TimeUp;
            return null;
        }

        /// <summary>今のウェーブで倒した敵を数え、その敵が落とすもの (DropPossessionObjects[ウェーブ][敵]) を拾う。</summary>
        private void _collectDefeated()
        {
            var enemies = _field.Enemy.GetCharacters().ToArray();
            var drops = _response.DropPossessionObjects;
            for (var i = 0; i < enemies.Length; i++)
            {
                // Living enemies are skipped, so on time-up or defeat only fallen enemies of the
                // current wave count.
                if (!enemies[i].IsDead) continue;
                _defeatingNum++;
                // Drops are matched by wave and by enemy position. Missing lists or indices are
                // skipped.
                if (drops != null && _waveIndex < drops.Count && i < drops[_waveIndex].Count)
                {
                    _itemIds.AddRange(drops[_waveIndex][i].Select(o => o.ID));
                }
            }
        }

        /// <summary>勝ったときだけ答えの経験値とゴールドが入る。</summary>
        private void _finish(VictoryOrDefeat victoryOrDefeat)
        {
            // Set first so Update stops changing the timer text.
            _isFinished = true;
            // _judge returns the final outcome before collecting, so the last wave's defeated
            // enemies are counted here.
            _collectDefeated();
            var isWin = victoryOrDefeat == VictoryOrDefeat.Win;
            var category = Transition.Category;
            var isRaidBossBattle = category == BattleCategory.RaidBoss || category == BattleCategory.HanbokoEvent;
            // Damages are summed as long, then cast to uint.
            var totalDamage = (uint)_field.Own.GetDamages().Select(d => (long)d).Sum();
            var result = new BattleResult(GlobalContainer.PlayerID, GlobalContainer.SessionID, category, Transition.ID, _field.Own, _field.Enemy, victoryOrDefeat,
                isWin ? _response.Gold : 0, _itemIds, isWin ? _response.PlayerExp : (ushort)0, _defeatingNum, totalDamage, Transition.UseBP, isRaidBossBattle, _actionTimings.ToArray());
            // The steps run in order: the last character animation, then SendResult with the
            // number of waves reached (_waveIndex + 1), then the result screens. The next button
            // appears only after the last step emits.
            result.StartLastCharacterAnimationTime()
                .SelectMany(_ => result.SendResult((byte)(_waveIndex + 1)))
                .SelectMany(_ => _showResult(result, isRaidBossBattle))
                .Subscribe(_ => _btnNext.gameObject.SetActive(true)).AddTo(this);
        }

        /// <summary>
        /// 結果の部品は表示した次のフレーム (Start が済んでから) に値を入れて動かす。
        /// </summary>
        private IObservable<bool> _showResult(BattleResult result, bool isRaidBossBattle)
        {
            _resultMiscContainer.SetActive(true);
            var shown = Observable.NextFrame().SelectMany(_ =>
            {
                _resultMiscContainer.SetAddPlayerExpResult(result.GetAddPlayerExpResult());
                _resultMiscContainer.SetPlayerExp(result.GetPlayerExp());
                _resultMiscContainer.SetGold(result.GetGold());
                return _resultMiscContainer.PlayAllCountUpAndSliderAnimation();
            });
            if (!isRaidBossBattle) return shown;
            return shown.SelectMany(_ =>
            {
                var information = _response.AdditionalInformation;
                // Uses the fixed total when the response provides one; otherwise sums MaxHP over
                // the current wave's enemies.
                var totalMaxHp = information != null && information.EnemyFixedTotalMaxHP.HasValue ? information.EnemyFixedTotalMaxHP.Value : (uint)_field.Enemy.GetCharacters().Sum(c => c.MaxHP);
                // Own-player raid damage falls back to 0 when there is no additional information.
                _resultRaidBossUIView.SetRaidBossData(Transition.Category, result.GetTotalDamage(), information != null ? information.RaidBossOwnPlayerDamage : 0, result.GetrPaymentNum(), totalMaxHp, result.GetVictoryOrDefeat());
                _resultRaidBossUIView.SetActive(true);
                // Waits one more frame after activation before trying to display the raid boss
                // view.
                return Observable.NextFrame().SelectMany(__ => _resultRaidBossUIView.TryToDisplayRaidBossResultUIView());
            });
        }

        private void _onCommandSound(SoundEvent soundEvent)
        {
            // A Play command plays the given SE; any other command stops all SEs.
            if (soundEvent.Command == SoundCommand.Play)
            {
                SoundController.Instance.PlaySE(soundEvent.SoundID);
            }
            else
            {
                GlobalContainer.SoundManager.Stop(SoundType.SE);
            }
        }
    }
}
