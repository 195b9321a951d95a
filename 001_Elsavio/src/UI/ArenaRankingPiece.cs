/*
 * Shows one ranking row that is also a button, so ArenaRankingPanel subscribes to its click and
 * sound streams directly. SetRankData fills the rank, name, level and avatar from one PlayerArena.
 */
using Elsavio.Core.WebApi.Response.Arena;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// アリーナのランキングの一行: 順位、名前、レベル、アバター。
    /// </summary>
    public class ArenaRankingPiece : BtnCommon
    {
        [SerializeField] Text txtRank;
        [SerializeField] Text txtName;
        [SerializeField] Text txtLevel;
        [SerializeField] Image imgPlayer;

        public void SetRankData(PlayerArena data)
        {
            txtRank.text = data.Rank.HasValue ? data.Rank.ToString() : "-";
            txtName.text = data.Name;
            txtLevel.text = data.Level.ToString();
            // An avatar ID below 1 falls back to character 101's "thumb_1" sprite.
            imgPlayer.sprite = GlobalContainer.AssetBundleManager.LoadFromCharacterAssetBundle<Sprite>(data.AvatarCharacterID < 1 ? 101 : data.AvatarCharacterID, "thumb_1");
        }
    }
}
