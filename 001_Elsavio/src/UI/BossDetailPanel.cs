/*
 * Shows one raid boss's details and turns taps on its buttons into events, leaving requests and
 * screen changes to the listeners. SetPanel must run before Start and the first Update, because
 * both read the stored battle data. Start wires every button to its subject and draws the panel.
 * The battle buttons and the get-reward button write into that shared data, so listeners of
 * OnSelectBattle receive the BP choice already set. Update ticks the remaining time each frame and
 * emits OnEndCombo once when the combo window passes.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.Game.Character;
using Elsavio.Core.Game.Player;
using Elsavio.Core.WebApi.Response.RaidBoss;

namespace Elsavio.UI
{
    /// <summary>
    /// レイドボス一体の詳細: HP、残り時間、自分の与ダメージと報酬の倍率、挑戦 (BP 1 か満タンの 3)、討伐後の報酬の受け取り。
    /// BP が足りない挑戦は OnRecoverBP に必要な BP を流す。
    /// </summary>
    public class BossDetailPanel : MonoBehaviour
    {
        /// <summary>
        /// The state handed to every subject, built by SetPanel. Only UseBP and IsActive are
        /// changed afterwards, by the battle and get-reward handlers.
        /// </summary>
        public class BossBattleData
        {
            public uint? eventID;
            public uint GuildRaidBossId;
            public bool IsDefeated;
            public bool IsActive;
            /// <summary>
            /// The BP to spend on the chosen battle. It is set just before OnSelectBattle fires, so
            /// it is only meaningful inside that handler.
            /// </summary>
            public byte UseBP;
            public RaidBoss RaidBoss;
            public CharacterTagSet TagFlags;
            public PlayerGuildRaidBoss[] DamageRanking;
            public RaidBossLog[] Logs;
            /// <summary>
            /// Maps a damage-share threshold (own damage divided by max HP) to a reward multiplier.
            /// _coefficient reads it to pick the shown bonus.
            /// </summary>
            public Dictionary<float, float> DamageRatioMap;
            public Dictionary<float, float> GuildPointMap;
        }

        /// <summary>
        /// The BP cost of the full battle, which is also the minimum BP that enables its button.
        /// </summary>
        private const byte FULL_BP = 3;

        [SerializeField] Text txtName;
        [SerializeField] Text txtLevel;
        [SerializeField] Text txtHP;
        [SerializeField] Text txtRemainingTime;
        [SerializeField] Text txtOwnDamage;
        [SerializeField] Text txtDamageBonus;
        [SerializeField] Text txtRemainingDamage;
        [SerializeField] Text txtBattlePlayerNum;
        [SerializeField] GameObject comboIcon;
        [SerializeField] GameObject labelReceived;
        [SerializeField] BtnCommon btnBattle;
        [SerializeField] BtnCommon btnFullBattle;
        [SerializeField] BtnCommon btnGetReward;
        [SerializeField] BtnCommon btnReward;
        [SerializeField] BtnCommon btnDamageReward;
        [SerializeField] BtnCommon btnGuildPointReward;
        [SerializeField] BtnCommon btnDiscoverReward;
        [SerializeField] BtnCommon btnDetail;

        protected BossBattleData bossBattleData;

        public Subject<BossBattleData> OnOpenReward = new Subject<BossBattleData>();
        public Subject<BossBattleData> OnOpenDamageReward = new Subject<BossBattleData>();
        public Subject<BossBattleData> OnOpenGuildPointReward = new Subject<BossBattleData>();
        public Subject<BossBattleData> OnOpenDiscoverReward = new Subject<BossBattleData>();
        public Subject<BossBattleData> OnOpenDetail = new Subject<BossBattleData>();
        public Subject<BossBattleData> OnSelectBattle = new Subject<BossBattleData>();
        public Subject<byte> OnRecoverBP = new Subject<byte>();
        public Subject<uint> OnGetReward = new Subject<uint>();
        public Subject<uint> OnEndCombo = new Subject<uint>();

        /// <summary>
        /// Makes sure OnEndCombo fires at most once per panel. SetInfo also reads it, so a redraw
        /// does not bring back the combo icon.
        /// </summary>
        bool isComboEnded;

        public virtual void Start()
        {
            _open(btnReward, OnOpenReward);
            _open(btnDamageReward, OnOpenDamageReward);
            _open(btnGuildPointReward, OnOpenGuildPointReward);
            _open(btnDiscoverReward, OnOpenDiscoverReward);
            _open(btnDetail, OnOpenDetail);
            _battle(btnBattle, 1);
            _battle(btnFullBattle, FULL_BP);
            // Receiving marks the boss inactive before SetInfo runs. Because the boss is defeated,
            // the redraw hides this button and shows the received label, so it cannot be tapped
            // twice.
            btnGetReward.OnEnableClick.Subscribe(_ =>
            {
                // 受け取ったボスは終了したボスの扱いになる。
                bossBattleData.IsActive = false;
                SetInfo();
                OnGetReward.OnNext(bossBattleData.GuildRaidBossId);
            });
            btnGetReward.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT));
            SetInfo();
        }

        /// <summary>
        /// Runs every frame, so bossBattleData must already be set by SetPanel.
        /// </summary>
        void Update()
        {
            var boss = bossBattleData.RaidBoss;
            var now = GlobalContainer.TimeHandler.UnixTime;
            // Computed in long so a boss whose lifetime has passed gives a negative value, and the
            // display falls back to 00:00.
            var left = (long)boss.CreatedAt + boss.Lifetime - now;
            // Example: left = 125 shows 02:05. Minutes are not capped, so 3725 seconds shows
            // 62:05.
            txtRemainingTime.text = left > 0 ? string.Format("{0:00}:{1:00}", left / 60, left % 60) : "00:00";
            // Fires only for bosses with a combo deadline, the first frame the server clock
            // reaches it. It hides the icon and passes the boss ID on.
            if (!isComboEnded && boss.ComboTimeExpiredAt.HasValue && now >= boss.ComboTimeExpiredAt.Value)
            {
                isComboEnded = true;
                comboIcon.SetActive(false);
                OnEndCombo.OnNext(bossBattleData.GuildRaidBossId);
            }
        }

        /// <summary>
        /// Wires a button that just forwards the current battle data to onOpen. The lambda reads
        /// bossBattleData when tapped, so a later SetPanel is seen.
        /// </summary>
        private void _open(BtnCommon button, Subject<BossBattleData> onOpen)
        {
            button.OnEnableClick.Subscribe(_ => onOpen.OnNext(bossBattleData));
            button.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT));
        }

        /// <summary>
        /// BP を使わずに挑めるボスへの 1 回分の挑戦は BP 0 で行う。
        /// </summary>
        private void _battle(BtnCommon button, byte bp)
        {
            button.OnEnableClick.Subscribe(_ =>
            {
                // Only the single battle can be free. Example: bp 1 on a boss with
                // CanBattleWithoutBP sends UseBP 0, while the full button always sends 3.
                bossBattleData.UseBP = (bp == 1 && bossBattleData.RaidBoss.CanBattleWithoutBP) ? (byte)0 : bp;
                OnSelectBattle.OnNext(bossBattleData);
            });
            // A disabled battle button means too little BP, so the tap asks for recovery, passing
            // the BP that button needed (1 or 3).
            button.OnDisableClick.Subscribe(_ => OnRecoverBP.OnNext(bp));
            button.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT));
        }

        /// <summary>
        /// Replaces the whole battle data. Callers must call SetPanel before Start, or call SetInfo
        /// afterwards for the view to catch up.
        /// </summary>
        public void SetPanel(RaidBoss boss, Dictionary<float, float> damageRatioMap, Dictionary<float, float> guildPointMap, bool isActive, uint eventID)
        {
            bossBattleData = new BossBattleData
            {
                eventID = eventID,
                GuildRaidBossId = boss.ID,
                IsDefeated = boss.IsDefeated,
                IsActive = isActive,
                RaidBoss = boss,
                DamageRatioMap = damageRatioMap,
                GuildPointMap = guildPointMap,
            };
        }

        /// <summary>
        /// Current BP is derived from the last stored value and its update time at the present
        /// server time. The single button also stays enabled for bosses that can be fought without
        /// BP.
        /// </summary>
        public void SetBPButtonState()
        {
            var status = PlayerInfo.Instance.GetPlayerStatus();
            var bp = new BPHandler().CurrentValue((byte)status.LastBP, status.LastBPUpdatedAt, GlobalContainer.TimeHandler.UnixTime);
            btnBattle.SetEnable(bossBattleData.RaidBoss.CanBattleWithoutBP || bp >= 1);
            btnFullBattle.SetEnable(bp >= FULL_BP);
        }

        protected void SetInfo()
        {
            var boss = bossBattleData.RaidBoss;
            // A player who has not hit the boss has no damage value, which is treated as 0.
            var ownDamage = boss.OwnPlayerDamage ?? 0;
            txtName.text = GlobalContainer.LocalizationManager.GetText(boss.TextKey + ".Name");
            txtLevel.text = boss.Level.ToString();
            txtHP.text = string.Format("{0:#,0}/{1:#,0}", boss.CurrentHP, boss.MaxHP);
            txtOwnDamage.text = string.Format("{0:#,0}", ownDamage);
            // Example: 30,000 damage on a 100,000 HP boss gives a ratio of 0.3, which is looked up
            // in DamageRatioMap.
            txtDamageBonus.text = "x" + _coefficient((float)ownDamage / boss.MaxHP);
            txtRemainingDamage.text = boss.RemainingDamageToNextDamageRatioBonus.HasValue ? string.Format("{0:#,0}", boss.RemainingDamageToNextDamageRatioBonus.Value) : "-";
            txtBattlePlayerNum.text = boss.BattlePlayerNum.ToString();
            // The icon shows only while the boss has a combo deadline and Update has not yet seen
            // it pass.
            comboIcon.SetActive(!isComboEnded && boss.ComboTimeExpiredAt.HasValue);

            // 挑戦できるのは討伐されていない現役のボス、受け取れるのは討伐済みで未受け取りのボス。
            var canBattle = bossBattleData.IsActive && !boss.IsDefeated;
            btnBattle.gameObject.SetActive(canBattle);
            btnFullBattle.gameObject.SetActive(canBattle);
            // Of the three states (can battle, can receive, received), at most one shows its
            // control. An inactive boss that is not defeated shows none of them.
            btnGetReward.gameObject.SetActive(bossBattleData.IsActive && boss.IsDefeated);
            labelReceived.SetActive(!bossBattleData.IsActive && boss.IsDefeated);
            btnDiscoverReward.gameObject.SetActive(boss.IsDiscoveryPlayer);
            // Called on every redraw, so the BP-based enable state is refreshed whenever the info
            // is.
            SetBPButtonState();
        }

        /// <summary>
        /// 与ダメージ割合が届いている一番高い段の倍率。
        /// </summary>
        private float _coefficient(float ratio)
        {
            // Starts below any non-negative key, so a threshold of 0 still matches. If no key is
            // reached, or the map is empty, the multiplier stays 1.
            var best = -1f;
            var coefficient = 1f;
            // Map order does not matter, because the highest reached key wins. Example: keys
            // 0→1.0, 0.1→1.2, 0.3→1.5 with ratio 0.2 give 1.2. A max HP of 0 makes the ratio NaN
            // when damage is 0, which matches nothing and gives 1.
            foreach (var pair in bossBattleData.DamageRatioMap)
            {
                if (ratio >= pair.Key && pair.Key > best)
                {
                    best = pair.Key;
                    coefficient = pair.Value;
                }
            }
            return coefficient;
        }
    }
}
