/*
 * Shows one item offered for sale: its icon through ItemIcon and its count as a text label.
 */
using UnityEngine;
using UnityEngine.UI;
using Elsavio.UI;
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.UI
{
    public class SellItem : MonoBehaviour
    {
        [SerializeField]
        private ItemIcon itemIcon;
        [SerializeField]
        private Text txtNum;
        
        public void SetSellItem(PossessionObject data)
        {
            itemIcon.SetItemIcon(data);
            // Prefixed with "x", so a Num of 3 displays "x3".
            txtNum.text = "x" + data.Num;
        }
    }
}
