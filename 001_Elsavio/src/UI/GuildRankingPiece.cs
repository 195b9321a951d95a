/*
 * Fills one ranking row from either a guild or a player entry through a shared setter. The row is
 * marked as the player's own when the entry's ID matches the current player status.
 */
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.Game.Guild;
using Elsavio.Core.WebApi.Response.Ranking;

namespace Elsavio.UI
{
    /// <summary>
    /// ランキングの一行: 順位、名前、値。自分 (のギルド) の行には印を付ける。プレイヤーのランキングも同じ行で見せる。
    /// </summary>
    public class GuildRankingPiece : MonoBehaviour
    {
        [SerializeField] Text txtRank;
        [SerializeField] Text txtName;
        [SerializeField] Text txtPoint;
        [SerializeField] GameObject labelOwn;

        public void SetRankData(GuildRanking data)
        {
            var guild = data.Guild;
            // Beginner-category guilds all show one localized name instead of their own.
            var name = guild.Category == GuildCategory.Beginner ? GlobalContainer.LocalizationManager.GetText("UI.Noun.BeginnerGuildName") : guild.Name;
            // The own-guild mark compares the guild's ID with the guild ID in the player's status.
            _set(data.Rank, name, data.Value, guild.ID == PlayerInfo.Instance.GetPlayerStatus().GuildID);
        }

        public void SetRankData(PlayerRanking data)
        {
            _set(data.Rank, data.PlayerStatus.Name, data.Value, data.PlayerStatus.ID == PlayerInfo.Instance.GetPlayerStatus().PlayerID);
        }

        private void _set(uint rank, string name, int value, bool isOwn)
        {
            txtRank.text = rank.ToString();
            txtName.text = name;
            // A thousands separator is added, so 1234567 shows as "1,234,567" and 0 as "0".
            txtPoint.text = string.Format("{0:#,0}", value);
            labelOwn.SetActive(isOwn);
        }
    }
}
