/*
 * Fills one raid boss list row from a boss and an active flag. It keeps the boss ID so the list
 * can find the row later and update it in place, by marking it received or hiding its combo icon,
 * without rebuilding it.
 */
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.RaidBoss;

namespace Elsavio.UI
{
    /// <summary>
    /// レイドボス一覧の一行: 名前、レベル、HP、コンボ中と未挑戦の印、報酬待ち (討伐済み) と終了の印。
    /// </summary>
    public class BossListPanel : MonoBehaviour
    {
        [SerializeField] Text txtName;
        [SerializeField] Text txtLevel;
        [SerializeField] Text txtHP;
        [SerializeField] GameObject comboIcon;
        [SerializeField] GameObject newIcon;
        [SerializeField] GameObject labelReward;
        [SerializeField] GameObject labelEnded;

        /// <summary>
        /// Stored by SetPanel so the owner can match later events, such as a reward received or a
        /// combo ended, to this row.
        /// </summary>
        uint bossID;

        public void SetPanel(RaidBoss boss, bool isActive)
        {
            bossID = boss.ID;
            txtName.text = GlobalContainer.LocalizationManager.GetText(boss.TextKey + ".Name");
            txtLevel.text = boss.Level.ToString();
            txtHP.text = string.Format("{0:#,0}/{1:#,0}", boss.CurrentHP, boss.MaxHP);
            comboIcon.SetActive(isActive && !boss.IsDefeated && boss.ComboTimeExpiredAt.HasValue);
            // The new mark means an active, undefeated boss with no damage recorded from this
            // player.
            newIcon.SetActive(isActive && !boss.IsDefeated && !boss.OwnPlayerDamage.HasValue);
            labelReward.SetActive(isActive && boss.IsDefeated);
            labelEnded.SetActive(!isActive);
        }

        public uint GetBossID()
        {
            return bossID;
        }

        /// <summary>
        /// Moves the row from "reward waiting" to "ended" without a new boss object, matching an
        /// inactive, defeated boss.
        /// </summary>
        public void ChangeStateToReceived()
        {
            labelReward.SetActive(false);
            labelEnded.SetActive(true);
        }

        public void HideComboIcon()
        {
            comboIcon.SetActive(false);
        }
    }
}
