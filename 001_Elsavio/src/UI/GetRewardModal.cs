/*
 * Opens a modal listing rewards, rebuilding one SellItem copy per reward on every open and
 * optionally replacing the heading.
 */
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.UI
{
    /// <summary>
    /// 受け取った報酬の一覧 (アイコンと個数)。title を渡せば見出しをそれに替える。
    /// </summary>
    public class GetRewardModal : SimpleModal
    {
        [SerializeField] Text txtTitle;
        [SerializeField] Transform rewardWrapper;
        [SerializeField] SellItem rewardItemPref;

        public void OpenModal(PossessionObject[] rewards, string title = null)
        {
            // Without a title, the heading keeps whatever text it had from the last open.
            if (title != null)
            {
                txtTitle.text = title;
            }
            foreach (Transform child in rewardWrapper)
            {
                Destroy(child.gameObject);
            }
            foreach (var reward in rewards)
            {
                var item = Instantiate(rewardItemPref);
                item.transform.SetParent(rewardWrapper);
                // SetParent keeps the world scale, so the local scale is set back to one to match
                // the wrapper's layout.
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                item.SetSellItem(reward);
            }
            Open();
        }
    }
}
