/*
 * Shows a guild's rank, its cooperation-point progress toward the next rank, the rewards for each
 * rank and the guild's weekly ranking. Start wires the tab buttons to SwitchTab, the detail button
 * to OpenDetail and the overlay to CloseDetail. The first OpenDetail does not open anything: it
 * requests the rewards, fills the per-rank slot arrays, sets isSetReward and then calls OpenDetail
 * again, which now shows the detail view. SetGuildRank is called from outside with guild data; it
 * picks the rank sprite and tab, stores the point threshold of the next rank up and shifts both
 * progress bars.
 */
using Elsavio.Core.Game.Guild;
using Elsavio.Core.WebApi.Response.Guild;
using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Guild;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    public class RaidGuildRankPanel : MonoBehaviour
    {
        [SerializeField] private Image imgGuildRank;
        [SerializeField] private Image imgDetailGuildRank;
        [SerializeField] private Text txtFrontCurrentGuildPoint;
        [SerializeField] private Text txtFrontNeedGuildPoint;
        [SerializeField] private Text txtCurrentGuildPoint;
        [SerializeField] private Text txtNeedGuildPoint;
        [SerializeField] private GameObject guildPointBar;
        [SerializeField] private GameObject detailGuildPointBar;
        [SerializeField] private Sprite[] guildRankSpriteList;
        [SerializeField] private BtnCommon[] tabList;
        [SerializeField] private GameObject[] rewardList;
        [SerializeField] private GameObject guildRankDetail;
        [SerializeField] private GameObject[] itemRankSList;
        [SerializeField] private GameObject[] itemRankAList;
        [SerializeField] private GameObject[] itemRankBList;
        [SerializeField] private GameObject[] itemRankCList;
        [SerializeField] private GameObject[] itemRankDList;
        [SerializeField] private GameObject[] itemRankEList;
        [SerializeField] private ItemIcon[] itemIconRankSList;
        [SerializeField] private ItemIcon[] itemIconRankAList;
        [SerializeField] private ItemIcon[] itemIconRankBList;
        [SerializeField] private ItemIcon[] itemIconRankCList;
        [SerializeField] private ItemIcon[] itemIconRankDList;
        [SerializeField] private ItemIcon[] itemIconRankEList;
        [SerializeField] private Text[] txtItemRankSList;
        [SerializeField] private Text[] txtItemRankAList;
        [SerializeField] private Text[] txtItemRankBList;
        [SerializeField] private Text[] txtItemRankCList;
        [SerializeField] private Text[] txtItemRankDList;
        [SerializeField] private Text[] txtItemRankEList;
        [SerializeField] private BtnCommon btnOpenDetail;
        [SerializeField] private BtnCommon btnOverlay;

        [SerializeField] private BtnCommon btnWeeklyRanking;
        [SerializeField] private GuildRankingPanel guildRankingPanel;
        [SerializeField] private Text txtWeeklyRanking;

        [SerializeField] private GameObject processing;
        /// <summary>
        /// Points needed for the next rank, set by SetGuildRank; 0 for rank S, which has no higher
        /// rank here.
        /// </summary>
        private ushort needCooperationPoint;
        /// <summary>
        /// Stays false until a reward request succeeds; while false, OpenDetail requests rewards
        /// instead of showing the view.
        /// </summary>
        private bool isSetReward;

        void Start()
        {
            for (int i = 0, length = tabList.Length; i < length; i++)
            {
                // The int emitted by the button goes straight to SwitchTab as a position in
                // rewardList and tabList.
                tabList[i].OnEnableClick.Subscribe(SwitchTab);
                tabList[i].OnPlaySE.Subscribe(_ =>
                {
                    SoundController.Instance.PlaySE(2001001u);
                });
            }

            btnOpenDetail.OnEnableClick.Subscribe(_ =>
            {
                OpenDetail();
            });
            btnOpenDetail.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001001u);
            });

            btnWeeklyRanking.OnEnableClick.Subscribe(_ =>
            {
                guildRankingPanel.OpenRanking();
            });
            btnWeeklyRanking.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001001u);
            });

            btnOverlay.OnEnableClick.Subscribe(_ =>
            {
                CloseDetail();
            });
            btnOverlay.OnPlaySE.Subscribe(_ =>
            {
                SoundController.Instance.PlaySE(2001003u);
            });
        }

        private void SwitchTab(int index)
        {
            // Iterates rewardList but also indexes tabList, so tabList needs at least as many
            // entries; an index outside the range deselects and hides every tab.
            for (int i = 0, length = rewardList.Length; i < length; i++)
            {
                bool isTarget = index == i;
                tabList[i].SetSelect(isTarget);
                rewardList[i].SetActive(isTarget);
            }
        }

        private void SetReward()
        {
            // The processing indicator covers the request and is hidden again on success (after
            // filling) or on error.
            processing.SetActive(true);

            // Do handles each response, and the Subscribe at the end is what starts the request.
            Elsavio.Guild.WebApiRequester.GetReward().Do(res =>
            {
                foreach (KeyValuePair<byte, PossessionObject[]> pair in res.GuildRankRewards)
                {
                    // Empty defaults mean a key matching no listed rank leaves the slot loop below
                    // with nothing to do.
                    GameObject[] targetItemImageArr = new GameObject[0];
                    ItemIcon[] targetItemIconArr = new ItemIcon[0];
                    Text[] targetItemCountArr = new Text[0];

                    if (pair.Key == (byte)GuildRank.S)
                    {
                        targetItemImageArr = itemRankSList;
                        targetItemIconArr = itemIconRankSList;
                        targetItemCountArr = txtItemRankSList;
                    }else if (pair.Key == (byte)GuildRank.A)
                    {
                        targetItemImageArr = itemRankAList;
                        targetItemIconArr = itemIconRankAList;
                        targetItemCountArr = txtItemRankAList;
                    } else if (pair.Key == (byte)GuildRank.B)
                    {
                        targetItemImageArr = itemRankBList;
                        targetItemIconArr = itemIconRankBList;
                        targetItemCountArr = txtItemRankBList;
                    } else if (pair.Key == (byte)GuildRank.C)
                    {
                        targetItemImageArr = itemRankCList;
                        targetItemIconArr = itemIconRankCList;
                        targetItemCountArr = txtItemRankCList;
                    } else if (pair.Key == (byte)GuildRank.D)
                    {
                        targetItemImageArr = itemRankDList;
                        targetItemIconArr = itemIconRankDList;
                        targetItemCountArr = txtItemRankDList;
                    } else if (pair.Key == (byte)GuildRank.E)
                    {
                        targetItemImageArr = itemRankEList;
                        targetItemIconArr = itemIconRankEList;
                        targetItemCountArr = txtItemRankEList;
                    }

                    // Slot count comes from the image array; with 3 slots and 2 rewards, slots 0
                    // and 1 are filled and slot 2 is hidden, and rewards beyond the slot count are
                    // not shown. The icon and text arrays must be at least as long as the image
                    // array.
                    for (int i = 0, length = targetItemImageArr.Length; i < length; i++)
                    {
                        if (i < pair.Value.Length)
                        {
                            targetItemIconArr[i].SetItemIcon(pair.Value[i]);
                            // Count is shown with an "x" prefix, e.g. Num 5 gives "x5".
                            targetItemCountArr[i].text = "x" + pair.Value[i].Num;
                            targetItemImageArr[i].SetActive(true);
                        }
                        else
                        {
                            targetItemImageArr[i].SetActive(false);
                        }
                    }
                }
                processing.SetActive(false);
                isSetReward = true;
                // Called again now that isSetReward is true, so this second call shows the detail
                // view instead of requesting.
                this.OpenDetail();
            }).Subscribe((_) => { }, (_) => processing.SetActive(false));
        }

        private void OpenDetail()
        {
            if (!isSetReward)
            {
                this.SetReward();
                return;
            }

            // Activated before the tween so the tween from 0 to 1 runs on an active object.
            guildRankDetail.SetActive(true);

            TweenA.Add(guildRankDetail, 0.1f, 1).From(0);
        }

        private void CloseDetail()
        {
            // Deactivation waits for the tween to 0 to complete.
            TweenA.Add(guildRankDetail, 0.1f, 0).Then(() =>
            {
                guildRankDetail.SetActive(false);
            });
        }

        public void SetWeeklyRanking(GetRankingSummaryResponse rankData, string guildName)
        {
            // Without OwnRanking the rank text keeps whatever it showed before.
            if(rankData.OwnRanking != null)
            {
                txtWeeklyRanking.text = rankData.OwnRanking.Rank.ToString();
            }


            // The ranking panel gets the full data even when the guild has no own ranking.
            this.guildRankingPanel.SetRanking(rankData, guildName);
        }

        public void SetGuildRank(Elsavio.Core.WebApi.Response.Guild.Guild guildData)
        {
            // Rank S through E map to sprite and tab indexes 0 through 5, so guildRankSpriteList
            // needs six entries; each rank takes the threshold of the rank above, e.g. B uses the
            // map entry for A. A rank outside S–E leaves the sprites, tab and needCooperationPoint
            // from the previous call.
            switch (guildData.GuildRank)
            {
                case GuildRank.S:
                    {
                        // Zero marks the top rank; the move formula below then gives 0, leaving
                        // the bars unshifted.
                        this.needCooperationPoint = 0;

                        this.imgGuildRank.sprite = guildRankSpriteList[0];
                        this.imgDetailGuildRank.sprite = guildRankSpriteList[0];
                        SwitchTab(0);

                        break;
                    }
                case GuildRank.A:
                    {
                        this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.S];

                        this.imgGuildRank.sprite = guildRankSpriteList[1];
                        this.imgDetailGuildRank.sprite = guildRankSpriteList[1];
                        SwitchTab(1);

                        break;
                    }
                case GuildRank.B:
                    {
                        this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.A];

                        this.imgGuildRank.sprite = guildRankSpriteList[2];
                        this.imgDetailGuildRank.sprite = guildRankSpriteList[2];
                        SwitchTab(2);

                        break;
                    }
                case GuildRank.C:
                    {
                        this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.B];

                        this.imgGuildRank.sprite = guildRankSpriteList[3];
                        this.imgDetailGuildRank.sprite = guildRankSpriteList[3];
                        SwitchTab(3);

                        break;
                    }
                case GuildRank.D:
                    {
                        this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.C];

                        this.imgGuildRank.sprite = guildRankSpriteList[4];
                        this.imgDetailGuildRank.sprite = guildRankSpriteList[4];
                        SwitchTab(4);

                        break;
                    }
                case GuildRank.E:
                    {
                        this.needCooperationPoint = Constant.GUILD_RANK_TO_NECESSARY_COOPERATION_POINT_MAP[GuildRank.D];

                        this.imgGuildRank.sprite = guildRankSpriteList[5];
                        this.imgDetailGuildRank.sprite = guildRankSpriteList[5];
                        SwitchTab(5);

                        break;
                    }
            }

            // The bar's own width is the full length of the progress bar.
            var maxPointBar = guildPointBar.GetComponent<RectTransform>().sizeDelta.x;
            // Offset is the unfilled share of the width: width 400, 150 points, need 600 gives 400
            // − 400·150/600 = 300. A zero need skips the division and gives 0; points above the
            // need make the offset negative.
            var move = needCooperationPoint != 0 ? maxPointBar - ((maxPointBar * guildData.CooperationPoint) / needCooperationPoint) : 0;

            txtFrontCurrentGuildPoint.text = guildData.CooperationPoint.ToString();
            txtFrontNeedGuildPoint.text = needCooperationPoint.ToString();
            txtCurrentGuildPoint.text = guildData.CooperationPoint.ToString();
            txtNeedGuildPoint.text = needCooperationPoint.ToString();

            // Shifting left by the offset hides the unfilled part. The detail bar reuses the
            // offset computed from guildPointBar's width.
            guildPointBar.transform.localPosition = new Vector3(-move, 0, 0);
            detailGuildPointBar.transform.localPosition = new Vector3(-move, 0, 0);
        }
    }
}
