/*
 * Shows the player's event-point ranking in a modal. SetRanking writes the player's name, guild,
 * own rank and points, then fills two lists, top rankers and rivals, with one GuildRankingPiece
 * per entry. A "no ranking" placeholder is shown for any list that arrives null or empty.
 * OpenRanking and CloseRanking fade the panel over 0.1 s and report the modal state to
 * BackButtonController, and isOpen limits the back key to closing this panel only while it is
 * shown.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.Player;
using Elsavio.Core.WebApi.Response.Ranking;

namespace Elsavio.UI
{
    /// <summary>
    /// プレイヤー (イベントポイント) のランキング: 自分の順位と値、上位の一覧、自分の前後の一覧。
    /// </summary>
    public class PlayerRankingPanel : MonoBehaviour
    {
        [SerializeField] Text txtPlayerName;
        [SerializeField] Text txtGuildName;
        [SerializeField] Text txtMyRank;
        [SerializeField] Text txtPoint;
        [SerializeField] GuildRankingPiece rankingPiecePref;
        [SerializeField] GameObject top50Wrapper;
        [SerializeField] GameObject myRankWrapper;
        [SerializeField] GameObject noRankingTop50;
        [SerializeField] GameObject noRankingMyRank;
        [SerializeField] BtnCommon btnClose;

        bool isOpen;

        void Start()
        {
            // The close button and the back key both lead to CloseRanking. The back-key path below
            // plays the close sound itself, as it does not pass through btnClose's OnPlaySE.
            btnClose.OnEnableClick.Subscribe(_ => CloseRanking());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL));
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                // Every subscriber to OnCloseModal receives the event, so this flag keeps a hidden
                // panel from reacting.
                if (!isOpen) return;
                CloseRanking();
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            }).AddTo(this);
        }

        public void SetRanking(GetRankingSummaryResponse rankData, string guildName)
        {
            txtPlayerName.text = PlayerInfo.Instance.GetPlayerStatus().Name;
            txtGuildName.text = guildName;
            // Without an own ranking (OwnRanking null), both rank and points show "-". Points get
            // thousands grouping, e.g. 1234567 → "1,234,567", and 0 → "0".
            txtMyRank.text = rankData.OwnRanking == null ? "-" : rankData.OwnRanking.Rank.ToString();
            txtPoint.text = rankData.OwnRanking == null ? "-" : string.Format("{0:#,0}", rankData.OwnRanking.Value);
            // _fill returns false for a null or empty list, which turns the matching placeholder
            // on. Otherwise the placeholder is hidden.
            noRankingTop50.SetActive(!_fill(top50Wrapper, rankData.TopRankers));
            noRankingMyRank.SetActive(!_fill(myRankWrapper, rankData.Rivals));
        }

        /// <summary>
        /// Instantiates one row per entry under wrapper and reports whether any row was made.
        /// </summary>
        private bool _fill(GameObject wrapper, PlayerRanking[] rankings)
        {
            if (rankings == null || rankings.Length == 0) return false;
            foreach (var data in rankings)
            {
                var piece = Instantiate(rankingPiecePref);
                piece.transform.SetParent(wrapper.transform);
                // SetParent keeps the world transform by default, which can alter the scale, so it
                // is reset to prefab size.
                piece.transform.localScale = Vector3.one;
                piece.SetRankData(data);
            }
            return true;
        }

        public void OpenRanking()
        {
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        public void CloseRanking()
        {
            // isOpen and the modal flag are cleared only after the 0.1 s fade-out ends, so during
            // the fade the panel still counts as open.
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }
    }
}
