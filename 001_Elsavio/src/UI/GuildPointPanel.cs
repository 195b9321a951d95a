/*
 * Shows a guild's rank badge and its progress toward the next rank, plus a detail popup listing
 * item rewards per rank. SetGuildRank is called from outside and picks the rank sprite and reward
 * tab. It also looks up the points needed for the next rank and positions the progress bar. The
 * first OpenDetail loads the reward table from the web API through SetReward, which fills the
 * per-rank item slots and then calls OpenDetail again to show the popup. Later calls show the
 * popup directly because isSetReward is set.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.Game.Guild;
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.UI
{
    public class GuildPointPanel : MonoBehaviour
    {
        // イメージ
        [SerializeField]
        private Image imgGuildRank;

        [SerializeField]
        private Image imgDetailGuildRank;

        // テキスト
        [SerializeField]
        private Text txtCurrentGuildPoint;

        [SerializeField]
        private Text txtNeedGuildPoint;

        // プログレスバー
        [SerializeField]
        private GameObject detailGuildPointBar;

        // ギルドランクスプライト
        [SerializeField]
        private Sprite[] guildRankSpriteList;

        // タブ
        [SerializeField]
        private BtnCommon[] tabList;

        /// <summary>
        /// One reward page per tab, indexed like tabList; SwitchTab walks this array, so tabList
        /// needs at least as many entries.
        /// </summary>
        [SerializeField]
        private GameObject[] rewardList;

        // ギルドランク詳細
        [SerializeField]
        private GameObject guildRankDetail;

        /// <summary>
        /// The per-rank slot objects, icons and count texts are parallel arrays; SetReward loops
        /// over the object array's length, so the icon and text arrays for a rank must be at least
        /// as long.
        /// </summary>
        [SerializeField]
        private GameObject[] itemRankSList;

        [SerializeField]
        private GameObject[] itemRankAList;

        [SerializeField]
        private GameObject[] itemRankBList;

        [SerializeField]
        private GameObject[] itemRankCList;

        [SerializeField]
        private GameObject[] itemRankDList;

        [SerializeField]
        private GameObject[] itemRankEList;

        [SerializeField]
        private ItemIcon[] itemIconRankSList;

        [SerializeField]
        private ItemIcon[] itemIconRankAList;

        [SerializeField]
        private ItemIcon[] itemIconRankBList;

        [SerializeField]
        private ItemIcon[] itemIconRankCList;

        [SerializeField]
        private ItemIcon[] itemIconRankDList;

        [SerializeField]
        private ItemIcon[] itemIconRankEList;

        [SerializeField]
        private Text[] txtItemRankSList;

        [SerializeField]
        private Text[] txtItemRankAList;

        [SerializeField]
        private Text[] txtItemRankBList;

        [SerializeField]
        private Text[] txtItemRankCList;

        [SerializeField]
        private Text[] txtItemRankDList;

        [SerializeField]
        private Text[] txtItemRankEList;

        // ボタン
        [SerializeField]
        private BtnCommon btnOpenDetail;

        [SerializeField]
        private BtnCommon btnOverlay;

        // 処理中
        [SerializeField]
        private GameObject processing;

        /// <summary>
        /// Points needed to reach the rank above the current one; 0 for rank S, which leaves the
        /// bar offset at 0.
        /// </summary>
        private ushort needCooperationPoint;

        /// <summary>
        /// Set only after a successful reward load. While it is false, OpenDetail loads instead of
        /// showing, so a failed load is tried again on the next open.
        /// </summary>
        private bool isSetReward;

        #region MonoBehaviour

        /// <summary>
        /// Start この MonoBehaviour の初回更新直前に呼ばれます.
        /// </summary>
        private void Start()
        {
            // ボタンタップ時の処理
            for (int i = 0, il = this.tabList.Length; i < il; i++)
            {
                // The int from each tab's click stream is passed to SwitchTab as the index to
                // select.
                this.tabList[i].OnEnableClick.Subscribe(this.SwitchTab);
                this.tabList[i].OnPlaySE.Subscribe(
                    _ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001001u));
            }

            this.btnOverlay.OnEnableClick.Subscribe(
                _ => this.CloseDetail());
            this.btnOverlay.OnPlaySE.Subscribe(
                _ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001003u));
        }

        #endregion

        #region Priavte method

        /// <summary>
        /// タブ切替
        /// </summary>
        private void SwitchTab(int index)
        {
            // Only the page and tab at index end up selected; an index outside 0 to length-1
            // deselects them all.
            for (int i = 0, il = this.rewardList.Length; i < il; i++)
            {
                var isSelect = index == i;

                this.tabList[i].SetSelect(isSelect);
                this.rewardList[i].SetActive(isSelect);
            }
        }

        /// <summary>
        /// Set報酬
        /// </summary>
        private void SetReward()
        {
            this.processing.SetActive(true);

            // On error only the processing indicator is hidden, so isSetReward stays false and
            // nothing opens.
            global::Elsavio.Guild.WebApiRequester.GetReward().Do(
                (res) =>
                {
                    // Each entry maps a rank byte to that rank's reward items. A key matching no
                    // rank keeps the empty arrays, so its loop does nothing.
                    foreach (var item in res.GuildRankRewards)
                    {
                        var itemObjectList = new GameObject[0];
                        var itemIconList = new ItemIcon[0];
                        var txtItemRankList = new Text[0];

                        if (item.Key == (byte)GuildRank.S)
                        {
                            itemObjectList = this.itemRankSList;
                            itemIconList = this.itemIconRankSList;
                            txtItemRankList = this.txtItemRankSList;
                        }
                        else if (item.Key == (byte)GuildRank.A)
                        {
                            itemObjectList = this.itemRankAList;
                            itemIconList = this.itemIconRankAList;
                            txtItemRankList = this.txtItemRankAList;
                        }
                        else if (item.Key == (byte)GuildRank.B)
                        {
                            itemObjectList = this.itemRankBList;
                            itemIconList = this.itemIconRankBList;
                            txtItemRankList = this.txtItemRankBList;
                        }
                        else if (item.Key == (byte)GuildRank.C)
                        {
                            itemObjectList = this.itemRankCList;
                            itemIconList = this.itemIconRankCList;
                            txtItemRankList = this.txtItemRankCList;
                        }
                        else if (item.Key == (byte)GuildRank.D)
                        {
                            itemObjectList = this.itemRankDList;
                            itemIconList = this.itemIconRankDList;
                            txtItemRankList = this.txtItemRankDList;
                        }
                        else if (item.Key == (byte)GuildRank.E)
                        {
                            itemObjectList = this.itemRankEList;
                            itemIconList = this.itemIconRankEList;
                            txtItemRankList = this.txtItemRankEList;
                        }

                        // Slots fill in order and extra slots hide: 2 items in 4 slots show slots
                        // 0 and 1 with texts like "x3" and hide 2 and 3. Items beyond the slot
                        // count are not shown.
                        for (int i = 0, il = itemObjectList.Length; i < il; i++)
                        {
                            if (i < item.Value.Length)
                            {
                                itemIconList[i].SetItemIcon(item.Value[i]);
                                txtItemRankList[i].text = "x" + item.Value[i].Num;
                                itemObjectList[i].SetActive(true);
                            }
                            else
                            {
                                itemObjectList[i].SetActive(false);
                            }
                        }
                    }

                    this.processing.SetActive(false);
                    this.isSetReward = true;
                    // Calls OpenDetail again now that isSetReward is true, so this time it takes
                    // the show branch and the popup appears.
                    this.OpenDetail();
                }).Subscribe(_ => { }, _ => this.processing.SetActive(false));
        }

        #endregion

        /// <summary>
        /// ギルド報酬の詳細を開く
        /// </summary>
        private void OpenDetail()
        {
            if (!this.isSetReward)
            {
                this.SetReward();
            }
            else
            {
                // Activated before the tween so the fade from 0 to 1 is visible.
                this.guildRankDetail.SetActive(true);
                TweenA.Add(this.guildRankDetail, 0.1f, 1f).From(0f);
            }
        }

        /// <summary>
        /// ギルド報酬の詳細を閉じる
        /// </summary>
        private void CloseDetail()
        {
            // Deactivation waits until the tween to 0 finishes.
            TweenA.Add(this.guildRankDetail, 0.1f, 0f)
                                .Then(() => this.guildRankDetail.SetActive(false));
        }

        /// <summary>
        /// ギルドランク情報をセットする
        /// </summary>
        public void SetGuildRank(global::Elsavio.Core.WebApi.Response.Guild.Guild guildData)
        {
            // Sprite and tab indices run from S=0 to E=5, so guildRankSpriteList and tabList need
            // six entries in that order. A rank's required points are the map's value for the rank
            // one above it, e.g. B uses the entry for A. A rank outside S to E keeps the previous
            // needCooperationPoint and sprites.
            switch (guildData.GuildRank)
            {
                case GuildRank.S:
                    // 最大ランクの場合要求値は無し
                    this.needCooperationPoint = 0;

                    this.imgGuildRank.sprite = this.guildRankSpriteList[0];
                    this.imgDetailGuildRank.sprite = this.guildRankSpriteList[0];
                    this.SwitchTab(0);
                    break;
                case GuildRank.A:
                    this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.S];

                    this.imgGuildRank.sprite = this.guildRankSpriteList[1];
                    this.imgDetailGuildRank.sprite = this.guildRankSpriteList[1];
                    this.SwitchTab(1);
                    break;
                case GuildRank.B:
                    this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.A];

                    this.imgGuildRank.sprite = this.guildRankSpriteList[2];
                    this.imgDetailGuildRank.sprite = this.guildRankSpriteList[2];
                    this.SwitchTab(2);
                    break;
                case GuildRank.C:
                    this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.B];

                    this.imgGuildRank.sprite = this.guildRankSpriteList[3];
                    this.imgDetailGuildRank.sprite = this.guildRankSpriteList[3];
                    this.SwitchTab(3);
                    break;
                case GuildRank.D:
                    this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.C];

                    this.imgGuildRank.sprite = this.guildRankSpriteList[4];
                    this.imgDetailGuildRank.sprite = this.guildRankSpriteList[4];
                    this.SwitchTab(4);
                    break;
                case GuildRank.E:
                    this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.D];

                    this.imgGuildRank.sprite = this.guildRankSpriteList[5];
                    this.imgDetailGuildRank.sprite = this.guildRankSpriteList[5];
                    this.SwitchTab(5);
                    break;
            }

            // The bar's width is used as the distance the bar slides for zero progress.
            var barWidth = this.detailGuildPointBar.GetComponent<RectTransform>().sizeDelta.x;
            // ratio is how far the bar moves left: with a width of 200, 50 points and 100 needed,
            // 200 - (200 × 50 / 100) = 100, so the bar goes to x = -100. At 0 points the offset is
            // the full width, and at 100 of 100 it is 0. Points above the requirement give a
            // negative ratio and move the bar right. When the requirement is 0 the bar stays at 0.
            var ratio = (this.needCooperationPoint != 0) ? barWidth - ((barWidth * guildData.CooperationPoint) / this.needCooperationPoint) : 0;

            this.txtCurrentGuildPoint.text = guildData.CooperationPoint.ToString();
            this.txtNeedGuildPoint.text = this.needCooperationPoint.ToString();
            this.detailGuildPointBar.transform.localPosition = new Vector3(-ratio, 0, 0);

            // The open-detail button is wired here rather than in Start, so it has no click
            // handler until SetGuildRank has run.
            this.btnOpenDetail.OnEnableClick.Subscribe(_ => this.OpenDetail());
            this.btnOpenDetail.OnPlaySE.Subscribe(
                _ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001001u));
        }
    }
}
