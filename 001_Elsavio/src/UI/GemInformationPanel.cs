/*
 * Copies the player's total, paid and free gem counts as they stand at opening into the texts,
 * then opens the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// 所持ジェムの内訳 (合計、有償、無償)。
    /// </summary>
    public class GemInformationPanel : PlayerStatusChildPanel
    {
        [SerializeField] Text txtTotalGem;
        [SerializeField] Text txtPaidGem;
        [SerializeField] Text txtFreeGem;

        public void OpenGemInformationPanel()
        {
            var status = PlayerInfo.Instance.GetPlayerStatus();
            // The total comes from HaveGem, the status's TotalGem, rather than from adding the
            // paid and free values.
            txtTotalGem.text = PlayerInfo.Instance.HaveGem.ToString();
            txtPaidGem.text = status.PaidGem.ToString();
            txtFreeGem.text = status.FreeGem.ToString();
            Open();
        }
    }
}
