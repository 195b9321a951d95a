/*
 * A clickable ranking row. It fills its texts and avatar thumbnail from a PlayerRanking, marks the
 * current player's own row and styles the rank label by position.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.WebApi;
using Elsavio.Core.WebApi.Response.Ranking;

namespace Elsavio.UI
{
    public class EventArenaRankingPiece : BtnCommon
    {
        [SerializeField]
        private Text txtRank;
        [SerializeField]
        private Text txtName;
        [SerializeField]
        private Text txtLevel;
        [SerializeField]
        private Text txtRankPoint;
        [SerializeField]
        private Image imgPlayer;
        [SerializeField]
        private GameObject labelOwn;
        /// <summary>
        /// Color takes channels from 0 to 1, so values from 0 to 255 are divided by 255f. These
        /// three colors are used for ranks 1, 2 and 3.
        /// </summary>
        Color firstColor = new Color(255 / 255f, 238 / 255f, 0 / 255f);
        Color secondColor = new Color(198 / 255f, 231 / 255f, 242 / 255f);
        Color thirdColor = new Color(244 / 255f, 138 / 255f, 0 / 255f);

        /// <summary>
        /// ランキング情報をセットする
        /// </summary>
        public void SetRankData(PlayerRanking rankData)
        {
            uint avaterChaID = rankData.PlayerStatus.AvatarCharacterID;
            txtRank.text = rankData.Rank.ToString();
            txtName.text = rankData.PlayerStatus.Name;
            txtLevel.text = rankData.PlayerStatus.Level.ToString();
            txtRankPoint.text = rankData.Value.ToString();
            // An avatar ID of 0 falls back to character 101, as in the ranking panel's own header.
            if (avaterChaID < 1) {
                avaterChaID = 101;
            }
            imgPlayer.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(avaterChaID, "thumb_1");
            // labelOwn is only ever switched on here, never off; the ranking panel creates a new
            // piece for every row.
            if (rankData.PlayerStatus.ID == PlayerInfo.Instance.GetPlayerStatus().PlayerID)
            {
                labelOwn.SetActive(true);
            }
            // Ranks 1 to 3 get a color and keep their font size. Any other rank, for example 4,
            // keeps its color but gets font size 48 and a best-fit maximum of 48.
            if (rankData.Rank == 1)
            {
                txtRank.color = firstColor;
            }
            else if (rankData.Rank == 2)
            {
                txtRank.color = secondColor;
            }
            else if (rankData.Rank == 3)
            {
                txtRank.color = thirdColor;
            }
            else
            {
                txtRank.fontSize = 48;
                txtRank.resizeTextMaxSize = 48;
            }


        }
    }
}
