/*
 * Shows a guild ranking modal with two lists on separate tabs: the top rankers and the entries
 * near the player's own guild. SetRanking fills the header texts and instantiates one
 * GuildRankingPiece per entry under the matching wrapper. When a list is null or empty it shows a
 * placeholder instead. OpenRanking selects the first tab and fades the panel in, and CloseRanking
 * fades it out and deactivates it. The isOpen flag between them lets the shared back-button stream
 * close the panel only while it shows.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    public class GuildRankingPanel : MonoBehaviour
    {
        // タブ
        [SerializeField]
        private BtnCommon[] tabList;

        /// <summary>
        /// Content pages indexed like tabList; SwitchTab walks this array, so tabList needs at
        /// least as many entries.
        /// </summary>
        [SerializeField]
        private GameObject[] contentList;

        // テキスト
        [SerializeField]
        private Text txtGuildName;

        [SerializeField]
        private Text txtMyRank;

        [SerializeField]
        private Text txtRatingPoint;

        // プレハブ
        [SerializeField]
        private GuildRankingPiece guildRankingPiecePref;

        // TOP50の親
        [SerializeField]
        private GameObject top50Wrapper;

        // 自分の順位付近の親
        [SerializeField]
        private GameObject myRankWrapper;

        // ランキングなし
        [SerializeField]
        private GameObject noRankingTop50;

        [SerializeField]
        private GameObject noRankingMyRank;

        // ボタン
        [SerializeField]
        private BtnCommon btnClose;

        [SerializeField]
        private BtnCommon btnOverlay;
        /// <summary>
        /// Set in OpenRanking and cleared only after CloseRanking's fade-out ends.
        /// </summary>
        private bool isOpen;
        #region MonoBehaviour

        /// <summary>
        /// Start この MonoBehaviour の初回更新直前に呼ばれます.
        /// </summary>
        private void Start()
        {
            // タブ
            for (int i = 0, il = this.tabList.Length; i < il; i++)
            {
                this.tabList[i].OnEnableClick.Subscribe(this.SwitchTab);
                this.tabList[i].OnPlaySE.Subscribe(
                    _ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001001u));
            }

            // ボタンタップ時の処理
            this.btnClose.OnEnableClick.Subscribe(
                _ => this.CloseRanking());
            this.btnClose.OnPlaySE.Subscribe(
                _ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001003u));

            this.btnOverlay.OnEnableClick.Subscribe(
                _ => this.CloseRanking());
            this.btnOverlay.OnPlaySE.Subscribe(
                _ => global::Elsavio.UI.SoundController.Instance.PlaySE(2001003u));


            // 戻るボタン時の処理
            BackButtonController.Instance.OnCloseModal
                                         .Subscribe(_ =>
                                         {
                                             // The back-button stream reaches every listener, so
                                             // closing is skipped while this panel is not open.
                                             if (!this.isOpen)
                                             {
                                                 return;
                                             }

                                             this.CloseRanking();
                                             global::Elsavio.UI.SoundController.Instance.PlaySE(2001003u);
                                         })
                                         .AddTo(this);
        }

        #endregion

        #region Priavte method

        /// <summary>
        /// タブ切替
        /// </summary>
        private void SwitchTab(int index)
        {
            for (int i = 0, il = this.contentList.Length; i < il; i++)
            {
                var isSelect = index == i;

                this.tabList[i].SetSelect(isSelect);
                this.contentList[i].SetActive(isSelect);
            }
        }

        #endregion

        /// <summary>
        /// ランキングをセット
        /// </summary>
        public void SetRanking(global::Elsavio.Core.WebApi.Response.Guild.GetRankingSummaryResponse rankData, string guildName)
        {
            this.txtGuildName.text = guildName;

            // Without OwnRanking, the rank and point texts keep whatever they held before.
            if (rankData.OwnRanking != null)
            {
                this.txtMyRank.text = rankData.OwnRanking.Rank.ToString();
                this.txtRatingPoint.text = rankData.OwnRanking.Value.ToString();
            }

            // TOP50
            if (rankData.TopRankers != null && rankData.TopRankers.Length > 0)
            {
                foreach (var data in rankData.TopRankers)
                {
                    // Each entry gets its own instance. SetParent keeps the world transform by
                    // default, so localScale is reset to one afterward.
                    var piece = global::UnityEngine.Object.Instantiate(this.guildRankingPiecePref);

                    piece.transform.SetParent(this.top50Wrapper.transform);
                    piece.transform.localScale = Vector3.one;
                    piece.SetRankData(data);
                }
            }
            else
            {
                // Null and empty lists are treated alike; either one shows the placeholder.
                this.noRankingTop50.SetActive(true);
            }

            // 自分の順位付近
            if (rankData.Rivals != null && rankData.Rivals.Length > 0)
            {
                foreach (var data in rankData.Rivals)
                {
                    // Built the same way as the top list, but parented under myRankWrapper.
                    var piece = global::UnityEngine.Object.Instantiate(this.guildRankingPiecePref);

                    piece.transform.SetParent(this.myRankWrapper.transform);
                    piece.transform.localScale = Vector3.one;
                    piece.SetRankData(data);
                }
            }
            else
            {
                this.noRankingMyRank.SetActive(true);
            }
        }

        /// <summary>
        /// ランキングを開く
        /// </summary>
        public void OpenRanking()
        {
            // Always starts on tab 0, whichever tab was selected when the panel last closed.
            this.SwitchTab(0);
            this.isOpen = true;
            this.gameObject.SetActive(true);
            TweenA.Add(this.gameObject, 0.1f, 1.0f).From(0.0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        /// <summary>
        /// ランキングを閉じる
        /// </summary>
        public void CloseRanking()
        {
            // isOpen and the back-button modal flag stay set until the fade-out ends.
            TweenA.Add(this.gameObject, 0.1f, 0f)
                   .Then(() =>
                   {
                       this.isOpen = false;
                       this.gameObject.SetActive(false);
                       BackButtonController.Instance.IsModalOpen(false);
                   });
        }
    }
}
