/*
 * Fills the caption from an ItemInfo, places it at the given position, and shows it. HideCaption
 * only deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// アイテムの説明の吹き出し。名前、説明、所持数を出し、魂 (Category 4) では必要数も並べる。
    /// </summary>
    public class CaptionItem : MonoBehaviour
    {
        public class ItemInfo
        {
            public string Name;
            public string Description;
            public uint HaveNum;
            public uint ID;
            public uint Rarity;
            public int Index;
            public byte Category;
            public uint NeedSoulNum;
        }

        [SerializeField] Text txtName;
        [SerializeField] Text txtDescription;
        [SerializeField] Text txtHaveNum;

        public void ShowCaption(ItemInfo info, Vector3 position)
        {
            txtName.text = info.Name;
            txtDescription.text = info.Description;
            // For Category 4, it shows owned over needed, so 3 owned of 10 needed reads "3/10".
            // Other categories show the owned count alone.
            txtHaveNum.text = info.Category == 4 ? info.HaveNum + "/" + info.NeedSoulNum : info.HaveNum.ToString();
            transform.position = position;
            gameObject.SetActive(true);
        }

        public void HideCaption()
        {
            gameObject.SetActive(false);
        }
    }
}
