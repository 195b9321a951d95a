/*
 * Caches the player status for every screen in a lazily created component that requests it in
 * Awake. The cache is replaced on each server result, and the subjects fire for the status and for
 * any changed gem count, gold amount or level. Local gem and gold changes update the cached status
 * and notify. Update polls the derived BP every frame once loaded and fires only on change. The
 * component also opens the gem charge, not-enough-gem and VIP table modals and links them.
 */
using UnityEngine;
using UniRx;
using Elsavio.Core.Game.GameContent;
using Elsavio.Core.Game.Player;
using Elsavio.Core.WebApi.Response;

namespace Elsavio.UI
{
    /// <summary>
    /// 画面が共有するプレイヤーの状態。シーンで最初に参照されたときに作られ、サーバからステータスを読む
    /// (シーンが替われば作り直して読み直す)。所持ジェム・ゴールドの増減は手元で反映する。
    /// </summary>
    public class PlayerInfo : MonoBehaviour
    {
        private static PlayerInfo _instance;

        public static PlayerInfo Instance
        {
            get
            {
                // The first access creates the object, and its Awake starts loading the status.
                if (_instance == null)
                {
                    _instance = new GameObject("PlayerInfo").AddComponent<PlayerInfo>();
                }
                return _instance;
            }
        }

        public Subject<PlayerStatus> OnChangePlayerStatus = new Subject<PlayerStatus>();
        public Subject<uint> OnChangedGem = new Subject<uint>();
        public Subject<uint> OnChangedGold = new Subject<uint>();
        public Subject<byte> OnChangedBP = new Subject<byte>();
        public Subject<GameContent[]> OnUpPlayerLevel = new Subject<GameContent[]>();
        public Subject<int> OnUpdateDailyQuest = new Subject<int>();

        /// <summary>
        /// Set on the first status received and never cleared, so it means a status has arrived at
        /// least once.
        /// </summary>
        public bool isLoad { get; private set; }
        // チュートリアルの画面を出している間 true。
        public bool isOpenTutorial;

        private PlayerStatus _status;
        private readonly BPHandler _bpHandler = new BPHandler();
        private byte _bp;

        public uint HaveGem { get { return _status.TotalGem; } }
        public uint HaveGold { get { return _status.Gold; } }
        public int PlayerLevel { get { return _status.Level; } }

        [SerializeField]
        private GemChargeModal _gemChargeModal;
        [SerializeField]
        private NotEnoughGemModal _notEnoughGemModal;

        void Awake()
        {
            // モーダルは Open で表示するまで隠しておく。
            _gemChargeModal.gameObject.SetActive(false);
            _notEnoughGemModal.gameObject.SetActive(false);
            _vipTableModal.gameObject.SetActive(false);
            // The request runs after the modals are hidden, and isLoad stays false until it
            // returns.
            UpdatePlayerStatus();
            // ジェム不足から「購入する」を選ぶとジェム購入を開く。
            _notEnoughGemModal.OnDecideBuyGem.Subscribe(_ => OpenGemChargeModal()).AddTo(this);
            // ジェム購入の VIP 詳細は VIP 表を開く。
            _gemChargeModal.OnOpenVipTable.Subscribe(_ => OpenVipTable(0)).AddTo(this);
        }

        /// <summary>
        /// productID の下 2 桁が一致する商品があれば、その購入確認まで開く。
        /// </summary>
        public void OpenGemChargeModal(uint? productID = null)
        {
            _gemChargeModal.Open(productID);
        }

        public void OpenNotEnoughGemModal()
        {
            _notEnoughGemModal.Open();
        }

        void Update()
        {
            // BP is derived from time, so it is recomputed each frame and only a different value
            // is sent.
            if (isLoad && _currentBP() != _bp)
            {
                _bp = _currentBP();
                OnChangedBP.OnNext(_bp);
            }
        }

        public PlayerStatus GetPlayerStatus()
        {
            return _status;
        }

        public TutorialStep GetTutorialStep()
        {
            return (TutorialStep)_status.TutorialStep;
        }

        public bool IsConfirmedTutorialFlag(TutorialFlag tutorialFlag)
        {
            return new TutorialFlagsHandler(_status.TutorialFlags).HasAlreadyConfirmed(tutorialFlag);
        }

        /// <summary>
        /// サーバからステータスを読み直す。
        /// </summary>
        public void UpdatePlayerStatus()
        {
            GlobalContainer.RepositoryManager.PlayerStatusRepository.Get()
                .Subscribe(status => UpdatePlayerStatus(status))
                .AddTo(this);
        }

        /// <summary>
        /// サーバが返したステータスに置き換え、変わったものの通知を出す。
        /// </summary>
        public void UpdatePlayerStatus(PlayerStatus status)
        {
            var previous = _status;
            _status = status;
            isLoad = true;
            OnChangePlayerStatus.OnNext(status);
            // With no previous status, gem and gold are always sent once so listeners get starting
            // values.
            if (previous == null || previous.TotalGem != status.TotalGem)
            {
                OnChangedGem.OnNext(HaveGem);
            }
            if (previous == null || previous.Gold != status.Gold)
            {
                OnChangedGold.OnNext(HaveGold);
            }
            // A rise from level 4 to 6 sends the contents reached between them. The first load
            // never counts as a level-up.
            if (previous != null && status.Level > previous.Level)
            {
                OnUpPlayerLevel.OnNext(GameContent.ReachedBetween(previous.Level, status.Level));
            }
        }

        public void ChangeHaveGem(int num)
        {
            // The change is signed: 100 with -30 becomes 70, and the new total is sent.
            _status.TotalGem = (uint)(_status.TotalGem + num);
            OnChangedGem.OnNext(HaveGem);
        }

        public void ChangeHaveGold(int num)
        {
            _status.Gold = (uint)(_status.Gold + num);
            OnChangedGold.OnNext(HaveGold);
        }

        /// <summary>
        /// デイリークエストの進み (dailyQuestId の達成) を知らせる。
        /// </summary>
        public void UpdateDailyQuest(int dailyQuestId)
        {
            OnUpdateDailyQuest.OnNext(dailyQuestId);
        }

        // Profile: the VIP table the screen holds, opened at the asked tab
        [SerializeField]
        private VipTableModal _vipTableModal;

        public void OpenVipTable(int tabIndex)
        {
            _vipTableModal.Open(tabIndex);
        }

        private byte _currentBP()
        {
            // The current BP comes from the stored last BP, its update time and the present Unix
            // time.
            return _bpHandler.CurrentValue((byte)_status.LastBP, _status.LastBPUpdatedAt, GlobalContainer.TimeHandler.UnixTime);
        }
    }
}
